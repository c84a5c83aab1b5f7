/*
 * Enums for analytics settings: log verbosity, user gender, and the outcome of trying to record an
 * event.
 */
namespace Analytics
{
	public enum LogLevel 
	{
		None = 0,
		CriticalOnly = 1,
		Debug = 2,
		All = 3
	}

	public enum UserGender
	{
		None = 0,
		Male = 1,
		Female = 2
	}

	public enum EventRecordStatus
	{
		Failed = 0,
		Recorded = 1,
		UniqueCountExceeded = 2,
		ParamsCountExceeded = 3,
		LogCountExceeded = 4,
		LoggingDelayed = 5
	}
}
