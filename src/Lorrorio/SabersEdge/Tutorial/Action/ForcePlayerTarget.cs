/*
 * When enabled, finds the first enemy whose character id matches the serialized id and makes it
 * the player target of the gameplay manager's target controller.
 */
using Lorrorio.SabersEdge.Data;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ForcePlayerTarget : MonoBehaviour
    {
        [SerializeField]
        private string _characterId;

        private void OnEnable()
        {
            var mgr = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

            var target = mgr.StageManager.PlayerManager.EnemyCharacters.FirstOrDefault(c => c.Character.Id == _characterId);

            // With no matching enemy, the current target is left unchanged.
            if (target != null)
            {
                mgr.StageManager.CommandManager.TargetController.PlayerTarget = target;   
            }
        }
    }
}
