using Plugin.InAppBilling;

namespace SteamPropertyGALMEVO3;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();

        MainPage = new AppShell();
    }
}
