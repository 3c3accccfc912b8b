/// <summary>
/// Holds one imported object record, an integer Id plus fourteen raw text fields with private
/// setters. IsSensibleObject decides whether the record is usable, and ToString prints every field
/// for logging.
/// </summary>
public class CIGImportObject
{
	public CIGImportObject ()
	{
	}
	
	/// <summary>
	/// Only Id is numeric. The other values stay as text, so a GridX of "abc" still passes
	/// IsSensibleObject, because only emptiness is checked.
	/// </summary>
	public int Id { get; private set; }
	public string Key { get; private set; }
	public string State { get; private set; }
	public string ConstructionTimeStamp { get; private set; }
	public string UpgradeTimeStamp { get; private set; }
	public string DemolishTimeStamp { get; private set; }
	public string ProfitTimeStamp { get; private set; }
	public string CurrentLevel { get; private set; }
	public string CurrentTenants { get; private set; }
	public string CurrentEmployees { get; private set; }
	public string PowerConsumption { get; private set; }
	public string BlockSize { get; private set; }
	public string Mirrored { get; private set; }
	public string GridX { get; private set; }
	public string GridY { get; private set; }
 
	/// <summary>
	/// Checks run in order and the first failure logs and returns false. For example, State "2"
	/// with an empty GridX is reported as a bad grid position, not as a bad timestamp.
	/// </summary>
	public bool IsSensibleObject {
		get { 
			if(string.IsNullOrEmpty(State))
			{
				UnityEngine.Debug.Log(string.Format("{0} at ({1},{2}) has null/empty state.", Key, GridX, GridY));
				return false;
			}
		
			if(string.IsNullOrEmpty(GridX) || string.IsNullOrEmpty(GridY))
			{
				UnityEngine.Debug.Log(string.Format("{0} at ({1},{2}) has bad grid position.", Key, GridX, GridY));
				return false;
			}
			
			if(State == "1")
			{
				// dragging
				UnityEngine.Debug.Log(string.Format("{0} at ({1},{2}) is in DRAGGING state.", Key, GridX, GridY));
				return false;
			}
			// Timestamps are judged by length alone. Exactly 14 characters passes, whatever they
			// contain, and a 12-character value fails.
			if(State == "2")
			{
				// building
				if(string.IsNullOrEmpty(ConstructionTimeStamp) || ConstructionTimeStamp.Length != 14)
				{
					UnityEngine.Debug.Log(string.Format("{0} at ({1},{2}) is in BUILDING state but has null/empty/bad timestamp.", Key, GridX, GridY));
					return false;
				}
			}
			if(State == "4")
			{
				// upgrading
				if(string.IsNullOrEmpty(UpgradeTimeStamp) || UpgradeTimeStamp.Length != 14)
				{
					UnityEngine.Debug.Log(string.Format("{0} at ({1},{2}) is in UPGRADING state but has null/empty/bad timestamp.", Key, GridX, GridY));
					return false;
				}
			}
			if(State == "5")
			{
				// demolishing
				if(string.IsNullOrEmpty(DemolishTimeStamp) || DemolishTimeStamp.Length != 14)
				{
					UnityEngine.Debug.Log(string.Format("{0} at ({1},{2}) is in DEMOLISHING state but has null/empty/bad timestamp.", Key, GridX, GridY));
					return false;
				} 
			}
			
			// Reached for State "3" or any other value not checked above, once state and grid are
			// non-empty.
			return true; 
		}
	}
	
	public override string ToString ()
	{
		return string.Format ("[CIGImportObject: Id={0}, Key={1}, State={2}, ConstructionTimeStamp={3}, UpgradeTimeStamp={4}, DemolishTimeStamp={5}, ProfitTimeStamp={6}, CurrentLevel={7}, CurrentTenants={8}, CurrentEmployees={9}, PowerConsumption={10}, BlockSize={11}, Mirrored={12}, GridX={13}, GridY={14}]", Id, Key, State, ConstructionTimeStamp, UpgradeTimeStamp, DemolishTimeStamp, ProfitTimeStamp, CurrentLevel, CurrentTenants, CurrentEmployees, PowerConsumption, BlockSize, Mirrored, GridX, GridY);
	}
}
