// Stands in for the host's operation strategy library: strategies run on a worker thread by the
// runner, and their calls back into the plug-in arrive on the thread that started the runner.
using System;
using System.Collections.Generic;
using System.Threading;
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.OperationStrategies.Abstract
{
    public abstract class ResourceProvider
    {
    }

    public abstract class OperationStrategy
    {
        private SynchronizationContext _context;

        internal void Run(SynchronizationContext context)
        {
            _context = context;
            Execute();
        }

        protected abstract void Execute();

        /// <summary>Runs the call on the thread that started the runner.</summary>
        protected void Post(Action call)
        {
            _context.Post(state => call(), null);
        }
    }

    public class OperationCompletedEventArgs : EventArgs
    {
        public OperationCompletedEventArgs(object sender, object resultData)
        {
            ResultData = resultData;
        }

        public object ResultData { get; private set; }
    }

    public class OperationErrorEventArgs : EventArgs
    {
        public OperationErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public class OperationProgressEventArgs : EventArgs
    {
    }

    /// <summary>A question for the user; the strategy waits until ChoiceResult is set.</summary>
    public class OperationUserInteractionEventArgs : EventArgs
    {
        private readonly ManualResetEvent _answered = new ManualResetEvent(false);
        private int _choiceResult;

        public OperationUserInteractionEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public int ChoiceResult
        {
            get { return _choiceResult; }
            set
            {
                _choiceResult = value;
                _answered.Set();
            }
        }

        internal bool WaitForChoice(int milliseconds)
        {
            return _answered.WaitOne(milliseconds);
        }
    }
}

namespace Nokia.CareSuite.OperationStrategies
{
    using Nokia.CareSuite.OperationStrategies.Abstract;

    public class DeviceHolder
    {
        public DeviceHolder(IDevice device)
        {
            Device = device;
        }

        public IDevice Device { get; private set; }
    }

    public class OperationStrategyRunner
    {
        private readonly List<OperationStrategy> _operations = new List<OperationStrategy>();
        public void AddOperation(OperationStrategy operation)
        {
            _operations.Add(operation);
        }

        /// <summary>
        /// Holds the phone for the plug-in until Release. No other plug-in asks for the phone
        /// here, so there is nothing to refuse.
        /// </summary>
        public void Reserve()
        {
        }

        public void Release()
        {
        }

        /// <summary>Runs the added strategies in order on a worker thread.</summary>
        public void Start()
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            OperationStrategy[] operations = _operations.ToArray();
            Thread worker = new Thread(() =>
            {
                foreach (OperationStrategy operation in operations)
                {
                    operation.Run(context);
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }
    }
}
