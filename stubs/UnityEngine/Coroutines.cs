// Stand-in for the Unity engine's yield instructions: not the engine, only what the game's scripts call.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    /// <summary>A coroutine that yields it resumes once the seconds have passed in simulated time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A coroutine that yields it resumes once keepWaiting is false.</summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
