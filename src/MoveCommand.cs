/*
 * Command that moves a character one board cell, either by a direction offset or to a given cell,
 * swapping places with a living character found there. Both constructors find the start cell by
 * content and leave the target null when an input is missing; then no target is added and start
 * moves nothing. Start rewrites cell contents at once and creates root-animation moves at speed 9.
 * Update advances them each frame and completes once both are done. Each character then receives
 * OnMoveCompleted with the state saved at start.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Data;

public class MoveCommand : BaseCommand
{
    private BoardCell _characterCell;
    private BoardCell _targetCell;
    private CharacterComponent _swappedCharacter;
    private CharacterState _characterPreviousState;
    private CharacterState _swappedCharacterPreviousState;
    private CharacterMove _currentCharacterMove;
    /// <summary>
    /// Set only when a living character occupies the target; null means a plain move.
    /// </summary>
    private CharacterMove _swappedCharacterMove;

    public MoveCommand(CharacterComponent character, EDirection direction) : base(character)
    {
        BoardCell characterCell = _stageManager.GameBoard.GetCellByContent(_character);

        if (direction != null && characterCell != null)
        {
            _characterCell = characterCell;

            Vector3 dir = direction.Vector;
            // The direction's x and y are cast to int and added to column and row, e.g. from
            // column 2, row 3 with direction (1, 0) the target is column 3, row 3.
            int targetCellColumn = _characterCell.Column + (int)dir.x;
            int targetCellRow = _characterCell.Row + (int)dir.y;

            _targetCell = _stageManager.GameBoard.GetCellByPosition(targetCellColumn, targetCellRow);
        }
    }

    public MoveCommand(CharacterComponent character, BoardCell targetCell) : base(character)
    {
        BoardCell characterCell = _stageManager.GameBoard.GetCellByContent(_character);

        if (targetCell != null && characterCell != null)
        {
            _characterCell = characterCell;
            _targetCell = targetCell;
        }
    }

    protected override void PopulateCustomTarget()
    {
        // A null target leaves _targetCells empty, so the start loop creates no move.
        if (_targetCell != null)
        {
            _targetCells.Add(_targetCell);
        }
    }

    protected override void OnCommandStart()
    {
        _characterPreviousState = _character.State;
        _character.OnMoveStarted();

        Vector2 dirVector = Vector2.zero;
        Quaternion rot = Quaternion.identity;

        foreach (BoardCell cell in _targetCells)
        {
            if (cell.Content is CharacterComponent)
            {
                CharacterComponent swappedCharacter = cell.Content as CharacterComponent;

                // A defeated occupant is hidden and removed, and the mover's old cell is emptied
                // instead of receiving a swap.
                if (swappedCharacter.IsDefeated())
                {
                    swappedCharacter.SetCharacterVisible(false);
                    cell.Content = null;

                    _characterCell.Content = null;
                }
                else
                {
                    _swappedCharacterPreviousState = swappedCharacter.State;
                    swappedCharacter.OnMoveStarted();

                    // The occupant takes the mover's old cell in board data before either
                    // character has moved visibly.
                    _characterCell.Content = swappedCharacter;

                    dirVector = BoardDirection.ToVector(_characterCell.Direction);
                    rot = Quaternion.LookRotation(new Vector3(dirVector.x, dirVector.y, 0f));

                    _swappedCharacter = swappedCharacter;
                    _swappedCharacterMove = new CharacterMove(_swappedCharacter, CharacterMove.AnimMoveTrigger.ANIM_ROOT, _swappedCharacter.gameObject.transform.position, _characterCell.transform.position, 9f);

                    if(_swappedCharacter.CharacterAnimator.IsInRootAnim() == false)
                    {
                    }
                }
            }
            else
            {
                _characterCell.Content = null;
            }

            dirVector = BoardDirection.ToVector(cell.Direction);
            rot = Quaternion.LookRotation(new Vector3(dirVector.x, dirVector.y, 0f));

            cell.Content = _character;

            _currentCharacterMove = new CharacterMove(_character, CharacterMove.AnimMoveTrigger.ANIM_ROOT, _character.gameObject.transform.position, cell.transform.position, 9f);

            if(_swappedCharacter != null)
            {
                // The two moves are linked to each other both ways, and only when a swap exists.
                _currentCharacterMove.WaitForMove(_swappedCharacterMove);
                _swappedCharacterMove.WaitForMove(_currentCharacterMove);
            }

            if(_character.CharacterAnimator.IsInRootAnim() == false)
            {
            }
        }
    }

    protected override void OnCommandCompleted()
    {
        // Leaves the top-down view before either character is notified.
        _stageManager.TopDownViewSelected(false);

        // The states captured at start are passed back to each character as its move finishes.
        _character.OnMoveCompleted(_characterPreviousState);
        if (_swappedCharacter != null)
        {
            _swappedCharacter.OnMoveCompleted(_swappedCharacterPreviousState);
        }

        base.OnCommandCompleted();
    }

    public override void Update()
    {
        base.Update();

        // Nothing advances until start has created the mover's move.
        if (_currentCharacterMove != null)
        {
            _currentCharacterMove.Update();

            //Update second move for swap
            if (_swappedCharacterMove != null)
            {
                _swappedCharacterMove.Update();
            }

            if (_currentCharacterMove.Completed)
            {
                // With no swap, the missing second move counts as completed.
                if ((_swappedCharacterMove != null ? _swappedCharacterMove.Completed : true))
                {
                    OnCommandCompleted();
                }
            }
        }
    }
}
