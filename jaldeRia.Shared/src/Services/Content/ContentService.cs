/*
 * Loads all content rows for one component from the repository. It turns them into a dictionary
 * from lowercased label to text in the requested culture, falling back to en-US text when that
 * culture has none.
 */
using IVG.Data.Db.VG;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using Microsoft.Extensions.Logging;
using SendGrid.Helpers.Errors.Model;

namespace jaldeRia.Shared.Services.Content;

public class ContentService : IContentService
{
	private readonly IVoterWebContentRepository _voterWebContentRepository;
	private readonly ILogger<ContentService> _logger;

	public ContentService(IVoterWebContentRepository voterWebContentRepository, ILogger<ContentService> logger)
	{
		_voterWebContentRepository = voterWebContentRepository;
		_logger = logger;
	}

	public async Task<Dictionary<string, string>> GetContents(ContentRequest contentRequest)
	{
		// The only filter is the component key, so rows for every culture come back together and
		// are chosen between below.
		var contents = await _voterWebContentRepository.GetAsync(new List<System.Linq.Expressions.Expression<Func<VoterWebContentKeyValuePairN, bool>>>()
		{
			x => x.VoterWebContentK == contentRequest.ComponentK,
			
		},"");
		// Only a null result throws. An empty result gives an empty dictionary.
		if(contents == null)
			throw new NotFoundException("Could not find content with componentK: "+contentRequest.ComponentK);
		
		// Labels are lowercased before grouping, so "Title" and "title" merge under the one key
		// "title".
		return contents.GroupBy(p => p.Label.ToLower())
			.ToDictionary(grouping => grouping.Key, grouping =>
			{
				// Prefers a non-blank value in the requested culture; a null CultureInfoK matches
				// nothing here.
				var value = grouping
					.FirstOrDefault(pairModel =>pairModel.CultureInfoK.ToLower() == contentRequest.CultureInfoK?.ToLower() && !pairModel.Value.IsNullOrWhiteSpace())?.Value;
				if (!value.IsNullOrWhiteSpace())
					return value!;

				_logger.LogWarning("No content text found for key {key}, and culture {culture}",grouping.Key,contentRequest.CultureInfoK);

				// Example: the request asks for "es-MX" and the group has en-US "Hello" and es-MX
				// "  ". The blank es-MX row is skipped, a warning is logged, and "Hello" is
				// returned. This fallback takes the first en-US row even if it is blank.
				var valueInEnglish = grouping.FirstOrDefault(pairModel => pairModel.CultureInfoK.ToLower() == "en-US".ToLower())?.Value;
				if (valueInEnglish.IsNullOrWhiteSpace())
				{
					_logger.LogWarning("No content text found for key {key} in any culture in english",grouping.Key);
				}

				// With no en-US row in the group, the label still appears, with an empty string.
				return valueInEnglish ?? "";
			});
	}
}
