// Stand-in for Unibill's biller states (not the real billing plug-in).
public enum UnibillState
{
	SUCCESS,
	SUCCESS_WITH_ERRORS,
	CRITICAL_ERROR
}
