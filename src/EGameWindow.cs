public enum EGameWindow
{
	wnd_shop, wnd_settings, wnd_help, wnd_wheel_fortune, wnd_win_wheel_fortune
}
