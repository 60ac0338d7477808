/*
 * When enabled, sets the current speed of the character at _index in the player list, or in the
 * enemy list when _player is false. An index at or beyond the list length changes nothing.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetCharacterSpeed : MonoBehaviour
    {
        [SerializeField]
        private int _index;

        [SerializeField]
        private bool _player;

        [SerializeField]
        private int _speed;

        private void OnEnable()
        {
            var mgr = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            var chars = _player ? mgr.StageManager.PlayerManager.PlayerCharacters.ToList() : mgr.StageManager.PlayerManager.EnemyCharacters.ToList();
            if (chars.Count > _index)
                chars[_index].Character.CurrentSpeed = _speed;
        }
    }
}
