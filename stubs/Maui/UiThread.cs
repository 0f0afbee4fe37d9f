// Stand-in for the phone's UI thread: runs the app's posted work in order and
// counts the async void operations under way. Run returns when nothing is left;
// an exception that escapes the app's code comes out of it.
using System.Collections.Concurrent;

namespace Microsoft.Maui.Dispatching;

public sealed class UiThread : SynchronizationContext
{
    readonly BlockingCollection<(SendOrPostCallback Callback, object? State)> work = new();
    int operations;

    public override void Post(SendOrPostCallback d, object? state) => work.Add((d, state));

    public override void OperationStarted() => Interlocked.Increment(ref operations);

    public override void OperationCompleted() => Interlocked.Decrement(ref operations);

    public void Run(Action action)
    {
        var previous = Current;
        SetSynchronizationContext(this);
        try
        {
            action();
            while (Volatile.Read(ref operations) > 0 || work.Count > 0)
                if (work.TryTake(out var next, 20)) next.Callback(next.State);
        }
        finally
        {
            SetSynchronizationContext(previous);
        }
    }
}
