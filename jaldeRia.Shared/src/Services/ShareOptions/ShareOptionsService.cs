/*
 * Keeps share options for each election in browser local storage. SavePrintOptions stores an
 * options object under a key built from its ElecK, and GetPrintOptions reads back whatever is
 * stored under that same key.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaldeRia.Shared.Services.ShareOptions
{
    public class ShareOptionsService : IShareOptionsService
    {
        public ShareOptionsService(ILocalStorageService localStorage)
        {
            LocalStorage = localStorage;
        }

        [Inject] private ILocalStorageService LocalStorage { get; set; }

        public async Task SavePrintOptions(ShareOptions shareOptions)
        {
            await LocalStorage.SetItemAsync(MakeKey(shareOptions.ElecK), shareOptions);
        }

        public async Task<ShareOptions> GetPrintOptions(int elecK)
        {
            return await LocalStorage.GetItemAsync<ShareOptions>(MakeKey(elecK));
        }


        /// <summary>
        /// Saving and reading must both use this one format so they reach the same key; for
        /// example, ElecK 42 gives "ShareOptions-42".
        /// </summary>
        private static string MakeKey(int elecK)
        {
            return $"ShareOptions-{elecK}";
        }
    }

    public class ShareOptions
    {
        /// <summary>
        /// ElecK is init-only and defaults to -1, so options saved without an election set are
        /// stored under "ShareOptions--1".
        /// </summary>
        public int ElecK { get; init; } = -1;
        public List<int> SelectedCanKs { get; set; } = new List<int>();
        public List<int> SelectedBallotMeasures { get; set; } = new List<int>();
        public bool HasMadeSelections { get; set; }
        public PrintOptions SelectedOption { get; set; }
    }
}
