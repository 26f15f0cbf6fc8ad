/// <summary>
/// This class has no members. Event names passed to the loggers come from ZALBEDORPoint instead.
/// </summary>
public class ZALBEDORPoints{

	public ZALBEDORPoints()
	{

	}
}
