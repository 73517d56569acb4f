/*
 * Selects a CRM form by type, title, year and edition. The text fields default to empty strings.
 */
using IVG.Data.Libs.DbEnums;

namespace jaldeRia.Shared.Services.CrmForm;

public class GetCrmFormRequest
{
	public CrmFormType FormType { get; set; }
	public string Title { get; set; } = String.Empty;
	public string Year { get; set; } = String.Empty;
	public string Edition { get; set; } = String.Empty;
}
