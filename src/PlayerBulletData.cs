/// <summary>
/// Gives lazily created, shared access to the bullet table loaded from "Data/PlayerBulletData" and
/// reads each column for a given Id as text through GetProperty, then converts it to the type the
/// caller needs.
/// </summary>
public class PlayerBulletData : IData {
	static PlayerBulletData instance;
	PlayerBulletData() {
		this.InitData("Data/PlayerBulletData");
	}
	
	public static PlayerBulletData Instance {
		get {
			// The table is loaded only on first access; later calls reuse the same instance.
			if( instance == null ) {
				instance = new PlayerBulletData();
			}
			return instance;
		}
	}
	
	public string[] GetPrefabName(int Id) {
		// A cell such as "a|b" yields two prefab names.
		return ConvertTool.StringToAnyTypeArray<string>( GetProperty( "BulletPrefabName", Id ), '|' );
	}

	public int GetCount(int Id) {
		// int.Parse throws if the cell is not a whole number.
		return int.Parse( GetProperty( "Count", Id ) );
	}
	
	public PlayerBulletPositionInfo[] GetPositionInfo(int Id) {
		return ConvertTool.StringToPlayerBulletPositionInfo( GetProperty( "PositionInfo", Id), '|', '*' );
	}
	
	public float GetSpeed(int Id) {
		// float.Parse uses the current culture's decimal separator.
		return float.Parse( GetProperty( "Speed", Id ) );
	}
	
	public string GetSpeedChangeType(int Id) {
		return GetProperty( "SpeedChangeType", Id );
	}
}
