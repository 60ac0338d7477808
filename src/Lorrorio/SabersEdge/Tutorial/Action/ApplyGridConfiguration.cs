/*
 * When enabled, looks up a grid configuration by id in the data service and re-initializes each
 * grid face from the matching face configuration's seed and forced types.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ApplyGridConfiguration : MonoBehaviour
	{
		[SerializeField]
		private string _gridConfigurationId = null;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			// If no configuration has this id, FirstOrDefault yields null and the grid is left
			// unchanged.
			GridConfiguration config = Lorrorio.SabersEdge.Services.ServiceLocator.Get<IDataService>().GridConfigurations.FirstOrDefault(g => g.Id == _gridConfigurationId);
			if (config != null)
			{
				GridFaceComponent[] faces = gameplayManager.GridManager.GridComponent.Faces;

				// The loop stops at the shorter of the two lists. With 6 faces and 4 face
				// configurations, faces 0–3 are re-initialized and faces 4–5 are left as they are.
				for (int i = 0; i < faces.Length && i < config.FaceConfigurations.Count; i++)
				{
					faces[i].InitializeGrid(config.FaceConfigurations[i].Seed, config.FaceConfigurations[i].ForcedTypes);
				}
			}
		}
	}
}
