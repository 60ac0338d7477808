using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.AssetBundles
{
	/// <summary>
	/// Names of the game's asset bundles, and the bundles that each scene bundle needs loaded
	/// before it. The lists are disjoint: a bundle named twice among a scene bundle's
	/// dependencies would be loaded twice.
	/// </summary>
	public static class BundleDependencies
	{
		public const string WorldAssets = "worldassets";
		public const string UI = "ui";
		public const string Textures = "textures";
		public const string Characters = "characters";
		public const string Weapons = "weapons";
		public const string VFX = "vfx";

		public const string WorldScenes = "worldscenes";
		public const string CaribbeanScenes = "caribbeanscenes";
		public const string CaribbeanScenes2 = "caribbeanscenes2";
		public const string DesertScenes = "desertscenes";
		public const string EmpireScenes = "empirescenes";

		private const string CaribbeanMusic = "music_caribbean";
		private const string DesertMusic = "music_desert";
		private const string EmpireMusic = "music_empire";

		/// <summary>
		/// What every scene bundle needs, in loading order.
		/// </summary>
		public static readonly List<string> BaseDependencies = new List<string>
		{
			UI,
			Textures,
			VFX,
			Characters,
			Weapons,
			WorldAssets
		};

		/// <summary>
		/// Region 01 (Caribbean): its music, so that loading the region's scenes also loads it.
		/// </summary>
		public static readonly List<string> R01Dependencies = new List<string> { CaribbeanMusic };

		/// <summary>
		/// Region 02 (Desert).
		/// </summary>
		public static readonly List<string> R02Dependencies = new List<string> { DesertMusic };

		/// <summary>
		/// Region 03 (Empire).
		/// </summary>
		public static readonly List<string> R03Dependencies = new List<string> { EmpireMusic };

		/// <summary>
		/// The bundle of the region's first scenes; for the Caribbean, CaribbeanScenes2 holds the
		/// rest. RegionType.None has no scenes and throws.
		/// </summary>
		public static string SceneBundleForRegion(RegionType region)
		{
			switch (region)
			{
				case RegionType.Caribbean:
					return CaribbeanScenes;
				case RegionType.Desert:
					return DesertScenes;
				case RegionType.Empire:
					return EmpireScenes;
				default:
					throw new ArgumentOutOfRangeException("region", region, "No scene bundle for this region");
			}
		}

		/// <summary>
		/// RegionType.None has no music and throws.
		/// </summary>
		public static string MusicBundleForRegion(RegionType region)
		{
			switch (region)
			{
				case RegionType.Caribbean:
					return CaribbeanMusic;
				case RegionType.Desert:
					return DesertMusic;
				case RegionType.Empire:
					return EmpireMusic;
				default:
					throw new ArgumentOutOfRangeException("region", region, "No music bundle for this region");
			}
		}
	}
}
