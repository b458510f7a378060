/*
 * Contracts for a group path, for merging a doubly loaded singleton, and for hooks around pool
 * push and pop.
 */
namespace FluffyUnderware.DevTools
{
	public interface IDTGroupParsingAttribute
	{
		string Path { get; }
	}

	public interface IDTSingleton
	{
		void MergeDoubleLoaded(IDTSingleton newInstance);
	}

	public interface IPoolable
	{
		void OnBeforePush();
		void OnAfterPop();
	}
}
