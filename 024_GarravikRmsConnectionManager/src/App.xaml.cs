using System.Windows;

namespace Garravik.RmsConnectionManager
{
	public partial class App
	{
	}

}
