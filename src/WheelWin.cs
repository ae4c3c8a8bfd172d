public enum WheelWin
{
	scatter, treasury, bonus, crystals, wild, magic_box
}
