namespace Cake.Engine
{
    /// <summary>
    /// The user an engine works for (the sessions set it from their user's login).
    /// </summary>
    public partial class CAKEEngine
    {
        /// <summary>
        /// The user the engine works for; null until one is set.
        /// </summary>
        public User ActiveUser { get; set; }

        /// <summary>
        /// Makes the saved user with a login the active one; ActiveUser is null when none has it.
        /// </summary>
        public void SetActiveUserFromLogin(string Login)
        {
            ActiveUser = User.FromLogin(this, Login);
        }
    }
}
