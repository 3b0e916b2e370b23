/*
 * Shared enums for platform and location kinds, plus location 1's minimum and maximum scale
 * lengths.
 */
using UnityEngine;

public class GameConst {
	public	enum PlatformType
		{plNothing,plForest,plSwamp,plGraveyard}

	public enum LocationType {locForest,locSwamp,locGraveyard};

	public static int location1MinScaleLength=10;
	public static int location1MaxScaleLength=15;
}
