/*
 * Contracts for generator modules, covering component collections, loaders that create and destroy
 * components, and providers that answer slot data requests.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
	public interface ICGResourceCollection
	{
		int Count { get; }
		Component[] ItemsArray { get; }
	}

	public interface ICGResourceLoader
	{
		Component Create(CGModule module, string context);
		void Destroy(CGModule module, Component obj, string context, bool kill);
	}

	public interface IExternalInput
	{
		bool SupportsIPE { get; }
	}

	/// <summary>
	/// Extends IOnRequestProcessing, so any path provider must also implement OnSlotDataRequest.
	/// </summary>
	public interface IOnRequestPath : IOnRequestProcessing
	{
		float PathLength { get; }
		bool PathIsClosed { get; }
	}

	public interface IOnRequestProcessing
	{
		/// <summary>
		/// The params array lets callers pass zero or more request parameters.
		/// </summary>
		CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
	}
}
