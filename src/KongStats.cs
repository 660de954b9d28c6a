/*
 * Saved stats; Loto holds its callback while nP or nSP is above zero and adds gold to earn and
 * earn2.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class KongStats
{
	public ObscuredBool bg, na, sp, dc;
	public ObscuredInt nP, nSP, pb;
	public bool bc, wantCloud;
	public long earn, earn2, earn3;
	public int version;
	public long spent;
}
