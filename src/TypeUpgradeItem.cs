/// <summary>
/// Which item UIUpgradeItem raises, picked through PanelInfo.typeUpgrade: missile, support or
/// shield.
/// </summary>
public enum TypeUpgradeItem
{
	typeMissile, typeSupport, typeShield
}
