/// <summary>
/// Holds one static flag, lowMemory, which is false until something sets it.
/// </summary>
public static class Stub
{
	public static bool lowMemory;
}
