namespace Quasator.Next.Infrastructure.Session.Configuration;

/// <summary>
/// Represents connection options for SES sessions.
/// </summary>
public class SesSessionConnectOptions
{
	/// <summary>
	/// Gets or sets the user name registered in the Knowledge Manager for session creation.
	/// </summary>
	public string KmUser { get; set; }

	/// <summary>
	/// Gets or sets the session timeout duration in seconds.
	/// </summary>
	public long? TimeOutSeconds { get; set; }

	/// <summary>
	/// Gets or sets the language code.
	/// </summary>
	public int? LanguageJC { get; set; }

	/// <summary>
	/// Gets or sets the identifier for the Session instance.
	/// </summary>
	public string Id { get; set; }

	/// <summary>
	/// Initializes a new instance of the <see cref="SesSessionConnectOptions"/> class.
	/// </summary>
	public SesSessionConnectOptions()
	{
		// All four values start null, which means they are unset; none is given a default here.
		KmUser = null;
		TimeOutSeconds = null;
		LanguageJC = null;
		Id = null;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SesSessionConnectOptions"/> class with specified values.
	/// </summary>
	/// <param name="kmUser">The Knowledge Manager user name.</param>
	/// <param name="timeOutSeconds">The timeout in seconds.</param>
	/// <param name="languageJC">The language code.</param>
	/// <param name="id">The session identifier.</param>
	public SesSessionConnectOptions(string kmUser, long? timeOutSeconds, int? languageJC, string id)
	{
		// The values are stored as given, with no checks; null is allowed for each of them.
		KmUser = kmUser;
		TimeOutSeconds = timeOutSeconds;
		LanguageJC = languageJC;
		Id = id;
	}
}
