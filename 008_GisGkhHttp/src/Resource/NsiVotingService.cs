/*
 * Holds two voting reference-data endpoint templates, whose paths ToUrl places under
 * "/nsi/votings", for example "/nsi/votings/major/repair/forming/methods".
 */
namespace GisGkhHttp.Resource
{
	/// <summary>
	/// Регистр НСИ для голосований и решений
	/// </summary>
	internal static class NsiVotingService
	{

		private static string ToUrl(string part)
		{
			return "/nsi/votings" + part;
		}

		#region Без учёта ОКТМО

		public static NsiResource votingMajorReparingForminMethodsResource = new NsiResource(ToUrl("/major/repair/forming/methods"));

		public static NsiResource votingGeneralMeetingDecisionsTypes = new NsiResource(ToUrl("/general/meeting/decisions/types"));

		#endregion

	}
}
