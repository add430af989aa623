/*
 * Holds display text and a doubles flag for confirming an entry with a partner.
 */
namespace TALVENOR.Features.Entries.Models
{
	public class ConfirmEntryEvents
	{
		public string PartnerDisplayName { get; set; }
		public string  ChoiceStr { get; set; }
		public string  WithInStr { get; set; }
		public bool  IsDouble { get; set; }


	}
}
