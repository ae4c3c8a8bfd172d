public enum EExtraMarkType
{
	mark, bonus, wild, scatter
}
