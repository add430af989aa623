/*
 * Builds the fixed option lists that menus and pickers bind to, each as a new
 * ObservableRangeCollection of QUATEZOCheckMenuItem. The navigation menus give consecutive Ids
 * from 1, upper-case their titles and pre-select the first entry. All of them except the MFA menu
 * flag the final entry with IsLastItem. The picker sources keep the resource casing and select
 * nothing. GetPlayHandString maps a one-letter hand code to the same localized texts the play-hand
 * picker uses, and GetCountrySource turns App.Countries into items in list order. Every call
 * builds a fresh collection and no state is shared, so each caller owns the collection it gets and
 * may change it.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;

namespace TALVENOR.Features.Common
{
    public static class QUATEZOMenuGenerator
    {
        /// <summary>
        /// Get entries navigation menu.
        /// </summary>
        /// <returns>The entries navigation menu.</returns>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetEntriesNavigationMenu()
        {
            // Ids run 1 to 3 in display order. Only the first item starts selected and only the
            // third carries IsLastItem, so each returned collection has exactly one item with each
            // flag.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    // ToUpper() applies the current culture's casing rules, so the shown title
                    // depends on both the localized text and the device culture; the resource is
                    // read each time this method runs.
                    Title = Resources.SinglesText.ToUpper(),
                    Id = 1,
                    IsSelected = true
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.DoublesText.ToUpper(),
                    Id = 2
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.DoubleOnSiteText.ToUpper(),
                    Id = 3,
                    IsLastItem = true
                }
            };
        }

        /// <summary>
        /// Get acceptance navigation menu.
        /// </summary>
        /// <returns>The acceptance navigation menu.</returns>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetAcceptanceNavigationMenu()
        {
            // The first three entries and their Ids match the entries menu, and a fourth UnitedCup
            // item is added at Id 4. IsLastItem moves to that fourth item, so the DoubleOnSite
            // item is not flagged last here.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.SinglesText.ToUpper(),
                    Id = 1,
                    IsSelected = true
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.DoublesText.ToUpper(),
                    Id = 2
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.DoubleOnSiteText.ToUpper(),
                    Id = 3
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.UnitedCupText.ToUpper(),
                    Id = 4,
                    IsLastItem = true
                }
            };
        }

        /// <summary>
        /// Get profile prize money navigation menu.
        /// </summary>
        /// <returns>The prize money navigation menu.</returns>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetProfilePrizeMoneyNavigationMenu()
        {
            // Receipts, taxes and bank details take Ids 1 to 3, with the first pre-selected and
            // the third flagged as last.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.ReceiptsText.ToUpper(),
                    Id = 1,
                    IsSelected = true
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.TaxesText.ToUpper(),
                    Id = 2
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.BankDetailsText.ToUpper(),
                    Id = 3,
                    IsLastItem = true
                }
            };
        }

        /// <summary>
        /// Get profile my account navigation menu.
        /// </summary>
        /// <returns>The my account navigation menu.</returns>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetProfileMyAccountNavigationMenu()
        {
            // Five items take Ids 1 to 5. Contact starts selected, and Password is the only item
            // flagged as last.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.ContactText.ToUpper(),
                    Id = 1,
                    IsSelected = true
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.PhotoText.ToUpper(),
                    Id = 2
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.BioText.ToUpper(),
                    Id = 3
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.SocialText.ToUpper(),
                    Id = 4
                },
                new QUATEZOCheckMenuItem
                {
                    Title = Resources.Password.ToUpper(),
                    Id = 5,
                    IsLastItem = true
                }
            };
        }

        /// <summary>
        /// Get PingOne MFA device navigation menu.
        /// </summary>
        /// <returns>The MFA device navigation menu.</returns>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetPingOneMFANavigationMenu()
        {
            // These titles are fixed English literals rather than resources, so they stay the same
            // in every app language. No item here sets IsLastItem, so code reading that flag finds
            // it false on all three.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Title = "VIEW DEVICE",
                    Id = 1,
                    IsSelected = true
                },
                new QUATEZOCheckMenuItem
                {
                    Title = "REGISTER DEVICE",
                    Id = 2
                },
                new QUATEZOCheckMenuItem
                {
                    Title = "DELETE DEVICE",
                    Id = 3
                }
            };
        }

        /// <summary>
        /// Education picker source with Ids 1 to 6 in display order. Titles are taken as they are
        /// from resources with no upper-casing, and no item is pre-selected, so the caller sets the
        /// initial choice.
        /// </summary>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> SetEducationItemsSource()
        {
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    // Id 1 pairs with NoneText and Id 6 with OtherText, so lookups should go by Id
                    // rather than by the title text, which changes with language.
                    Id = 1,
                    Title = Resources.NoneText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 2,
                    Title = Resources.HighSchoolDegreeText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 3,
                    Title = Resources.SomeCollegeText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 4,
                    Title = Resources.CollegeDegreeText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 5,
                    Title = Resources.MastersDegreeText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 6,
                    Title = Resources.OtherText
                }
            };
        }

        /// <summary>
        /// Id 1 is kilograms and Id 2 is pounds. Nothing is pre-selected.
        /// </summary>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> SetWeightUnitsSource()
        {
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem()
                {
                    Id = 1,
                    Title = Resources.KilogramsText
                },
                new QUATEZOCheckMenuItem()
                {
                    Id = 2,
                    Title = Resources.PoundsText
                }
            };
        }

        /// <summary>
        /// Id 1 is centimeters and Id 2 is inches, so the metric choice holds Id 1 here just as it
        /// does in the weight-units source.
        /// </summary>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> SetHeightUnitsSource()
        {
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem()
                {
                    Id = 1,
                    Title = Resources.CentimetersText
                },
                new QUATEZOCheckMenuItem()
                {
                    Id = 2,
                    Title = Resources.InchesText
                }
            };
        }

        /// <summary>
        /// Ids 1 to 3 follow the right, left, ambidextrous order, the same order in which
        /// GetPlayHandString tests the codes R, L and A.
        /// </summary>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> SetPlayHandSource()
        {
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Id = 1,
                    Title = Resources.RightHandText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 2,
                    Title = Resources.LeftHandText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 3,
                    Title = Resources.AmbidextrousText
                }
            };
        }

        /// <summary>
        /// Two backhand styles, Id 1 one-handed and Id 2 two-handed, with neither selected.
        /// </summary>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetBackHandSource()
        {
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Id = 1,
                    Title = Resources.OneHandedText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 2,
                    Title = Resources.TwoHandedText
                }
            };
        }

        /// <summary>
        /// Matches the code without regard to case, so "r" and "R" both give RightHandText.
        /// Anything else, such as "RH", an empty string or null, reaches the final branch.
        /// </summary>
        public static string GetPlayHandString(string playhandstring)
        {

            // With ignoreCase true, string.Compare returns 0 only for an equal string. A null
            // argument compares as less than "R", never 0, so null falls through to the fallback
            // instead of throwing.
            if (string.Compare(playhandstring, "R", true) == 0)
            {
                return Resources.RightHandText;
            }
            else if (string.Compare(playhandstring, "L", true) == 0)
            {
                return Resources.LeftHandText;
            }
            else if (string.Compare(playhandstring, "A", true) == 0)
            {
                return Resources.AmbidextrousText;
            }
            else
            {
                // An unknown or missing code returns the select prompt, so callers get prompt text
                // rather than a blank.
                return Resources.SelectText;
            }
        }


        /// <summary>
        /// Makes one item per entry of App.Countries in that list's order, so each item's Id equals
        /// the country's index in the list. An empty list gives an empty collection.
        /// </summary>
        public static ObservableRangeCollection<QUATEZOCheckMenuItem> GetCountrySource()
        {

            var countryItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
            // Ids start at 0 and rise by one per country, so the first country gets 0 and the
            // third gets 2; -1 stays the "select a country" placeholder that validation rejects.
            var id = 0;

            // The lambda captures the local id and increments it after each Add. That increment is
            // what keeps each Id equal to its position, for example the fifth country getting Id
            // 4.
            App.Countries.ForEach(country =>
            {
                var item = new QUATEZOCheckMenuItem { Id = id, Title = country.CountryName };
                countryItems.Add(item);
                id++;
            });

            return countryItems;
        }

    }
}
