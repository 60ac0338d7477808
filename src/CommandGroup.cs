
/*
 * Runs a set of commands either one after another or all at once, and raises CommandGroupCompleted
 * once every command has reached Completed. It subscribes to each added command's completion
 * event. In sequential mode, each completion starts the next Pending command. Update forwards
 * frame ticks only to commands that are Started.
 */
using PathologicalGames;

using System;
using System.Collections.Generic;
using System.Linq;

public class CommandGroup : IDisposable
{
    public delegate void CommandGroupCompletedHandler();

    private List<BaseCommand> _commandList;
    private bool _isSequential;

    public CommandGroup()
    {
        Init();
    }

    public CommandGroup(List<BaseCommand> commandList)
    {
        Init();
        foreach (BaseCommand command in commandList)
        {
            AddCommand(command);
        }
    }

    public event CommandGroupCompletedHandler CommandGroupCompleted;

    public List<BaseCommand> CommandList
    {
        get { return _commandList; }
    }

    public bool IsSequential
    {
        get { return _isSequential; }
        set { _isSequential = value; }
    }

    /// <summary>
    /// Walks backwards because RemoveCommand shrinks the list. Each command is moved to Destroyed
    /// and unsubscribed.
    /// </summary>
    public void Dispose()
    {
        for (int i = _commandList.Count - 1; i >= 0; i--)
        {
            _commandList[i].Dispose();
            RemoveCommand(_commandList[i]);
        }
        _commandList.Clear();
    }

    public void Update()
    {
        if (_commandList != null)
        {
            for (int i = 0; i < _commandList.Count; i++)
            {
                if (_commandList[i].State == ECommandState.Started)
                {
                    _commandList[i].Update();
                }
            }
        }
    }

    public void AddCommand(BaseCommand command)
    {
        command.CommandCompleted += OnCommandCompleted;
        _commandList.Add(command);
    }

    /// <summary>
    /// Subscribes just like AddCommand. The position matters only for which Pending command
    /// sequential mode picks next.
    /// </summary>
    public void InsertCommand(int index, BaseCommand command)
    {
        command.CommandCompleted += OnCommandCompleted;
        _commandList.Insert(index, command);
    }

    public void RemoveCommand(BaseCommand command)
    {
        if (_commandList.Contains(command))
        {
            command.CommandCompleted -= OnCommandCompleted;
            _commandList.Remove(command);
        }
    }

    /// <summary>
    /// In parallel mode each call picks the first Pending command, and since that command's Execute
    /// moves it out of Pending, the loop starts each command in turn. An empty group reports
    /// completion straight away, because All is true when there are no commands.
    /// </summary>
    public void Execute()
    {
        if (_isSequential)
        {
            ExecuteNextCommand();
        }
        else
        {
            for (int i = 0; i < _commandList.Count; i++)
            {
                ExecuteNextCommand();
            }
        }

        if (ValidateCommandGroupCompleted() && CommandGroupCompleted != null)
        {
            CommandGroupCompleted();
        }
    }

    private void Init()
    {
        _commandList = new List<BaseCommand>();
        _isSequential = false;
    }

    private void OnCommandCompleted()
    {
        if (ValidateCommandGroupCompleted())
        {
            if (CommandGroupCompleted != null)
            {
                CommandGroupCompleted();
            }
        }
        else if (_isSequential)
        {
            ExecuteNextCommand();
        }
    }

    private void ExecuteNextCommand()
    {
        BaseCommand command = _commandList.FirstOrDefault(c => c.State == ECommandState.Pending);

        if (command != null)
        {
            command.Execute();
        }
    }

    private bool ValidateCommandGroupCompleted()
    {
        // A destroyed or still running command keeps this false.
        return _commandList.All(command => command.State == ECommandState.Completed);
    }
}
