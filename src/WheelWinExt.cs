public enum WheelWinExt
{
	extra_pack, discount
}
