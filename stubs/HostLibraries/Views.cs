// Stands in for the host's view library: the plug-in view base, commands, their button triggers
// and the command repository, and the host's command that brings up another plug-in.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Views
{
    public class UserControlView : UserControl
    {
    }

    public class Command
    {
        public Command(string name, bool isGlobal)
        {
            Name = name;
            CommandTriggers = new CommandTriggerCollection(this);
        }

        public string Name { get; private set; }

        public CommandTriggerCollection CommandTriggers { get; private set; }

        public virtual void ExecuteCommand()
        {
        }
    }

    public abstract class CommandTrigger
    {
        internal abstract void Attach(Command command);
    }

    /// <summary>Once in a command's triggers, the button's click runs that command.</summary>
    public class ButtonCommandTrigger : CommandTrigger
    {
        private readonly Button _button;

        public ButtonCommandTrigger(Button button)
        {
            _button = button;
        }

        internal override void Attach(Command command)
        {
            _button.Click += (sender, e) => command.ExecuteCommand();
        }
    }

    public class CommandTriggerCollection : Collection<CommandTrigger>
    {
        private readonly Command _command;

        internal CommandTriggerCollection(Command command)
        {
            _command = command;
        }

        protected override void InsertItem(int index, CommandTrigger item)
        {
            base.InsertItem(index, item);
            item.Attach(_command);
        }
    }

    public class CommandCollection : KeyedCollection<string, Command>
    {
        protected override string GetKeyForItem(Command item)
        {
            return item.Name;
        }
    }

    public static class CommandRepository
    {
        private static readonly CommandCollection _commands = new CommandCollection();

        public static CommandCollection Commands
        {
            get { return _commands; }
        }

        /// <summary>A command with the same name is replaced.</summary>
        public static void AddCommand(Command command)
        {
            _commands.Remove(command.Name);
            _commands.Add(command);
        }
    }
}

namespace Nokia.CareSuite.ServiceToolApplicationUI
{
    using Nokia.CareSuite.WinForms.Views;

    /// <summary>Asks the host to bring up the named plug-in.</summary>
    public class SelectPlugInCommand : Command
    {
        private readonly Action<string> _bringUpPlugIn;

        public SelectPlugInCommand(string plugInName, Action<string> bringUpPlugIn)
            : base("Application.SelectPlugIn." + plugInName, true)
        {
            PlugInName = plugInName;
            _bringUpPlugIn = bringUpPlugIn;
        }

        public string PlugInName { get; private set; }

        public override void ExecuteCommand()
        {
            _bringUpPlugIn(PlugInName);
        }
    }
}
