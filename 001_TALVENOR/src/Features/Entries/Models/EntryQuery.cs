/*
 * Refit sends these as the matchtype and playerid query keys.
 */
using Refit;

namespace TALVENOR.Features.Entries.Models
{
	public class EntryQuery
	{
		[AliasAs("matchtype")]
		public string MatchType { get; set; }
		
		
		[AliasAs("playerid")]
		public string PlayerId { get; set; }
	}
}
