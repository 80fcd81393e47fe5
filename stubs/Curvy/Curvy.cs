// Stand-in for FluffyUnderware Curvy and DevTools (spline plugin): the types the project's copied interfaces name; none is used at run time.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public interface ICurvyMetadata
	{
	}
}

namespace FluffyUnderware.Curvy.Generator
{
	public class CGModule : MonoBehaviour
	{
	}

	public class CGData
	{
	}

	public class CGModuleInputSlot
	{
	}

	public class CGModuleOutputSlot
	{
	}

	public class CGDataRequestParameter
	{
	}
}

namespace FluffyUnderware.DevTools
{
	public class PoolSettings
	{
	}
}
