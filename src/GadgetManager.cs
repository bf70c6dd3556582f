/*
 * Checks by linear scan whether any gadget in Scripts.hammer.gadgets has the given type string;
 * Initialize does nothing.
 */
using UnityEngine;

public static class GadgetManager {

	public enum GADGETS {
		TimeFreeze,
		Pigeon,
		Magnet,
		CashForKills,
		RapidFire
	};
	
	public static void Initialize()
	{

		
		
	}
	
	public static bool GadgetOwned(string aGadgetname)
	{
		
		foreach (Gadget anItem in Scripts.hammer.gadgets)
		{
			// Exact, case-sensitive string match; the GADGETS enum is not used here.
			if(anItem.type == aGadgetname)
				return true;
		}
		
		return false;
	}
}
