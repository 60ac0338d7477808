/*
 * Runs the opening camera intro with every character's health display hidden. On exit it restores
 * those displays, prepares the grid faces and picks the player's first target before handing over
 * to BattleDialogue.
 */
using System.Linq;
using UnityEngine;

public class StageStateGameStartIntro : StageStateBase
{
    public StageStateGameStartIntro(StageStateMachine stateMachine) : base(stateMachine){ }

    public override void OnEnter()
    {
        GameplayManager gameManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        gameManager.CameraManager.PlayGameStartIntro();

        foreach (CharacterComponent player in _stateMachine.StageManager.PlayerManager.PlayerCharacters)
        {
            player.HealthComponent.gameObject.SetActive(false);
        }
        foreach (CharacterComponent player in _stateMachine.StageManager.PlayerManager.EnemyCharacters)
        {
            player.HealthComponent.gameObject.SetActive(false);
        }
    }

    public override void OnExit()
    {
        foreach (CharacterComponent player in _stateMachine.StageManager.PlayerManager.PlayerCharacters)
        {
            player.HealthComponent.gameObject.SetActive(true);
            player.HealthComponent.CharacterHUD.Show();
        }
        foreach (CharacterComponent player in _stateMachine.StageManager.PlayerManager.EnemyCharacters)
        {
            player.HealthComponent.gameObject.SetActive(true);
            player.HealthComponent.CharacterHUD.Show();
        }


        // Once the intro is over, each face gets its slot positions initialized through the
        // connectivity controller and its tile tooltips enabled.
        foreach (var face in _stateMachine.StageManager.GridManager.GridComponent.Faces)
        {
            _stateMachine.StageManager.GridManager.GridComponent.ConnectivityController.InitSlotPositions(face.SlotComponents);
            face.EnableTileTooltips(true);
        }

        // The occupant of board cell (2, 0) is the preferred first target, otherwise the first
        // listed enemy. OnCharacterClicked still applies its own checks, so a defeated or non-AI
        // pick sets no target.
        var enemy = _stateMachine.StageManager.GameBoard.GetCellByPosition(2, 0).Content;
        if (enemy != null && enemy is CharacterComponent)
        {
            _stateMachine.StageManager.OnCharacterClicked(enemy as CharacterComponent);
        }
        else
        {
            _stateMachine.StageManager.OnCharacterClicked(_stateMachine.StageManager.PlayerManager.EnemyCharacters.ToList().FirstOrDefault());
        }
        _stateMachine.ChangeState(StageState.BattleDialogue);
    }
}
