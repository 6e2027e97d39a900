/*
 * Supply agreement states with Russian labels; NOT_RUNNING, RUNNING and EXPIRED share one label,
 * so Description text cannot tell them apart.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
	public enum RsoAgreementStatus
	{
		[Description("На формировании")]
		ON_FORMATION,

		[Description("Проект")]
		DRAFT,

		[Description("Размещен")]
		NOT_RUNNING,

		[Description("Размещен")]
		RUNNING,

		[Description("Размещен")]
		EXPIRED,

		[Description("Расторгнут")]
		TERMINATED,

		[Description("Информация аннулирована")]
		ARCHIVED
	}
}
