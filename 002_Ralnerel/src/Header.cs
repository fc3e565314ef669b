/// <summary>
/// Three header variants: main, shop and mission.
/// </summary>
public enum Header
{
	header_main,
	header_shop,
	header_mission
}
