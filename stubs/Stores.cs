// Stands in for the "Stores" namespace that NetworkHttp.cs imports; nothing in it is used.
namespace Stores
{
	internal static class StoresNamespace
	{
	}
}
