namespace ProcessLibrary
{
	/// <summary>
	/// Kind of a request sent to the library's web service.
	/// </summary>
	public enum RequestType
	{
		Translation,
		Modification,
		NewProcess
	}
}
