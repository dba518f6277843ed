/// <summary>
/// Plane ids 2 to 10, each member's value equal to its number.
/// </summary>
public enum PLANE
{
	PLANE_2 = 2, PLANE_3 = 3, PLANE_4 = 4, PLANE_5 = 5, PLANE_6 = 6, PLANE_7 = 7, PLANE_8 = 8, PLANE_9 = 9, PLANE_10 = 10
}
