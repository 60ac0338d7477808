namespace Lorrorio.SabersEdge.Fight
{
    using System.Collections;
    using System.Collections.Generic;
    using Lorrorio.Core;
    using Lorrorio.SabersEdge.TargetManaging;
    using UnityEngine;

    /// <summary>
    /// The fight's commands. The groups queued during a turn wait until the action stage runs them,
    /// one group after the other; the action stage finishes once the last one has completed.
    /// Groups queued meanwhile wait for the next action stage. It also plays the camera shots that
    /// frame each action.
    /// </summary>
    public class CommandManager
    {
        private const float kIntroShotDuration = 0.5f;

        private readonly CommandCrafter _commandCrafter = new CommandCrafter();
        private readonly TargetController _targetController = new TargetController();

        private readonly List<CommandGroup> _pendingGroups = new List<CommandGroup>();
        private readonly Queue<CommandGroup> _executingGroups = new Queue<CommandGroup>();
        private CommandGroup _currentGroup;
        private bool _currentGroupCompleted;

        private Task _updateTask;
        private Task _cameraTask;

        public CommandManager()
        {
            _updateTask = new Task(UpdateCommands());
        }

        public CommandCrafter CommandCrafter
        {
            get { return _commandCrafter; }
        }

        public TargetController TargetController
        {
            get { return _targetController; }
        }

        public void AddCommandGroup(CommandGroup commandGroup)
        {
            if (commandGroup != null)
            {
                _pendingGroups.Add(commandGroup);
            }
        }

        public bool HasPendingCommands()
        {
            return _pendingGroups.Count > 0;
        }

        /// <summary>
        /// Runs the groups queued so far, in the order they came.
        /// </summary>
        public void ExecutePendingCommands()
        {
            foreach (CommandGroup commandGroup in _pendingGroups)
            {
                _executingGroups.Enqueue(commandGroup);
            }
            _pendingGroups.Clear();

            if (_currentGroup == null)
            {
                ExecuteNextGroup();
            }
        }

        private void ExecuteNextGroup()
        {
            if (_executingGroups.Count == 0)
            {
                _currentGroup = null;
                EStageEvents.FinishStageState();
                return;
            }

            _currentGroup = _executingGroups.Dequeue();
            _currentGroupCompleted = false;
            _currentGroup.CommandGroupCompleted += OnCurrentGroupCompleted;
            _currentGroup.Execute();
        }

        /// <summary>
        /// Called from inside the last command's completion, so the group is let go on the next
        /// frame.
        /// </summary>
        private void OnCurrentGroupCompleted()
        {
            _currentGroupCompleted = true;
        }

        private IEnumerator UpdateCommands()
        {
            while (true)
            {
                if (_currentGroup != null)
                {
                    if (_currentGroupCompleted)
                    {
                        CommandGroup completedGroup = _currentGroup;
                        completedGroup.CommandGroupCompleted -= OnCurrentGroupCompleted;
                        completedGroup.Dispose();
                        ExecuteNextGroup();
                    }
                    else
                    {
                        _currentGroup.Update();
                    }
                }
                yield return null;
            }
        }

        /// <summary>
        /// Frames the action about to run, one shot each: the fighter who acts, then the one it aims
        /// at. The stage moves on after the last shot.
        /// </summary>
        public void PlayCameraIntro(int nbShots)
        {
            StopCamera();
            _cameraTask = new Task(PlayIntro(nbShots));
        }

        private IEnumerator PlayIntro(int nbShots)
        {
            for (int i = 0; i < nbShots; i++)
            {
                ECameraEvents.IntroView(i == 0 ? ECameraType.Actor : ECameraType.Target);
                yield return new WaitForSeconds(kIntroShotDuration);
            }
            EStageEvents.FinishStageState();
        }

        /// <summary>
        /// Back to the fight's view once the camera's own animations are over; then the stage moves
        /// on.
        /// </summary>
        public void PlayCameraOutro()
        {
            StopCamera();
            _cameraTask = new Task(PlayOutro());
        }

        private IEnumerator PlayOutro()
        {
            ECameraEvents.OutroView();
            CameraManager cameraManager = GetCameraManager();
            while (cameraManager != null && cameraManager.AnimationActive)
            {
                yield return null;
            }
            EStageEvents.FinishStageState();
        }

        /// <summary>
        /// The fight is over: the camera leaves the top view and the fight's view.
        /// </summary>
        public void PlayCameraGameOver()
        {
            StopCamera();
            GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            if (gameplayManager != null && gameplayManager.StageManager != null)
            {
                gameplayManager.StageManager.TopDownViewSelected(false);
            }
            ECameraEvents.OutroView();
        }

        public void Uninitialize()
        {
            StopCamera();
            if (_updateTask != null)
            {
                _updateTask.Stop();
                _updateTask = null;
            }

            if (_currentGroup != null)
            {
                _currentGroup.CommandGroupCompleted -= OnCurrentGroupCompleted;
                _currentGroup.Dispose();
                _currentGroup = null;
            }
            foreach (CommandGroup commandGroup in _executingGroups)
            {
                commandGroup.Dispose();
            }
            _executingGroups.Clear();
            foreach (CommandGroup commandGroup in _pendingGroups)
            {
                commandGroup.Dispose();
            }
            _pendingGroups.Clear();

            _targetController.Uninitialize();
        }

        private void StopCamera()
        {
            if (_cameraTask != null)
            {
                _cameraTask.Stop();
                _cameraTask = null;
            }
        }

        private static CameraManager GetCameraManager()
        {
            GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            return gameplayManager == null ? null : gameplayManager.CameraManager;
        }
    }
}
