// Does iikoFront's part and no more: fills PluginContext with a console log and the host terminal and
// restaurant given on the command line, creates the plug-in as a host that has passed iikoFront's
// licence check, and unloads it on Enter.
using System;
using Plugin.Example;
using Resto.Front.Api;

// PluginContext must be filled before EntryPoint is created, since its constructor logs and reads
// the host terminal.
PluginContext.Log = new ConsoleLog();
// Needs three arguments: terminal name, restaurant name and department code. Fewer throw
// IndexOutOfRangeException.
PluginContext.Operations = new Host(args[0], args[1], args[2]);
var plugin = new Plugin.EntryPoint();
Console.ReadLine();
plugin.Dispose();

namespace Plugin.Example
{
    public class ConsoleLog : ILog
    {
        public void Info(string message) => Console.WriteLine("Info: " + message);
        public void Warn(string message) => Console.WriteLine("Warn: " + message);
        public void Error(string message) => Console.WriteLine("Error: " + message);
        public void Error(string message, Exception exception) => Console.WriteLine("Error: " + message + Environment.NewLine + exception);
    }

    public class Host : IOperationService, ITerminal, IRestaurant
    {
        private readonly string _terminalName;
        private readonly string _restaurantName;

        public Host(string terminalName, string restaurantName, string departmentCode)
        {
            _terminalName = terminalName;
            _restaurantName = restaurantName;
            DepartmentCode = departmentCode;
        }

        public ITerminal GetHostTerminal() => this;
        public IRestaurant GetHostRestaurant() => this;
        /// <summary>
        /// A new Guid on each run, so the terminal Id never carries over between runs.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();
        /// <summary>
        /// Both interfaces declare Name, so each gets its own explicit implementation.
        /// </summary>
        string ITerminal.Name => _terminalName;
        string IRestaurant.Name => _restaurantName;
        public string DepartmentCode { get; }
    }
}
