/*
 * Static helpers for the world-map camera and for music. ToggleSagaMapGestures enables or disables
 * the CameraDrag on the main camera and records the choice in MapEnabled, which changes only when
 * a main camera with CameraDrag exists. LookAtQuestNavigator points that camera at a quest's
 * location node. LoadMenuMusic respawns a named music object under the audio parent, using the
 * Music pool.
 */
using PathologicalGames;
using UnityEngine;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.WorldMap
{
    public static class WorldUtils
    {
        private static bool _mapEnabled = false;

        public static bool MapEnabled
        {
            get
            {
                return _mapEnabled;
            }
        }

        public static void ToggleSagaMapGestures(bool enabled)
        {
            if(Camera.main != null)
            {
                CameraDrag camDraggingComponent = Camera.main.GetComponent<CameraDrag>();
                if(camDraggingComponent != null)
                {
                    // Updated only after the component is found, so a toggle that finds no camera
                    // or no component leaves MapEnabled unchanged.
                    _mapEnabled = enabled;

                    camDraggingComponent.enabled = _mapEnabled;
                }
            }
        }

        public static void LookAtQuestNavigator(QuestNavigationInfo questNavigationInfo)
        {
            // Nodes are looked up by location name; if no node is found, the camera does not move.
            LocationNodeComponent locationNode = LocationNodeComponent.GetLocationNodeById(questNavigationInfo.Location.Name);
            if(locationNode != null)
            {
                CameraDrag camDraggingComponent = Camera.main.GetComponent<CameraDrag>();
                if(camDraggingComponent != null)
                {
                    camDraggingComponent.LookAtPosition(locationNode.transform.position);
                }                
            }
        }

        public static void LoadMenuMusic(string name)
        {
            GameObject audio = RegisterComponent.GetGameObject("AudioParent");

            //Unload the music of that name before loading it again
            Transform[] children = audio.transform.GetComponentsInChildren<Transform>();
            foreach(var child in children)
            {
                // Despawns every child whose name contains the given name, so no earlier copy is
                // kept; because this is a substring match, "Theme" would also despawn
                // "Theme_Battle".
                if(child.name.Contains(name))
                {
                    PoolManager.Pools[Pools.Music].Despawn(child.gameObject.transform);
                }
            }

            PoolManager.Pools[Pools.Music].Spawn(name, audio.transform);
        }
    }   
}
