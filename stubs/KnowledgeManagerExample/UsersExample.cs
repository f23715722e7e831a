// Example host's users part (stands in for 017 knowledgeManager's main window opening its users form): adds a user
// through the form on an engine in memory, the form first refusing the user with an empty name.
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using UserForm = Cake.DomainReuser.Configuration.Configuration.Users.User;

namespace KnowledgeManagerExample
{
    public static class UsersExample
    {
        /// <summary>
        /// `users [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            using (UserForm form = new UserForm())
            {
                Console.WriteLine("User.Init: {0}", form.Init(dataStore, null, true));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    Control box = form.Controls["userFiltersGroupBox"];
                    Button ok = (Button)form.Controls["okButton"];
                    if (step == 0)
                    {
                        box.Controls["loginTextBox"].Text = "ann";
                        box.Controls["passwordTextBox"].Text = "secret77";
                        box.Controls["confirmPasswordTextBox"].Text = "secret77";
                        ((ComboBox)box.Controls["roleComboBox"]).SelectedIndex = (int)Permission.Write;
                        ok.PerformClick();
                        Console.WriteLine("Empty name: refused (dialog result {0}); saved users with a name: {1}",
                            form.DialogResult, User.SavedUsers(engine).FindAll(u => u.Name != string.Empty).Count);
                    }
                    else if (step == 1)
                    {
                        Program.Screenshot(form, screenshot);
                        box.Controls["nameTextBox"].Text = "Ann Smith";
                        ok.PerformClick();
                        timer.Stop();
                    }
                    step++;
                };
                timer.Start();
                form.ShowDialog();
                Console.WriteLine("Name 'Ann Smith': dialog result {0}", form.DialogResult);
            }
            foreach (User user in User.SavedUsers(engine))
            {
                Console.WriteLine("Saved user: '{0}' login '{1}' role '{2}' ({3})", user.Name, user.Login, user.Role, user.Permission);
            }
            return 0;
        }
    }
}
