/*
 * Starts the application by making a new AppShell its main page.
 */
namespace FakturaMobile;

public class App : Application
{
	public App()
	{
		MainPage = new AppShell();
	}
}
