/// <summary>
/// Billboard orientation modes: normal, horizontal or vertical.
/// </summary>
public enum RenderBillBoardType
{
	Normal,
	Horizontal,
	Vertical,
}
