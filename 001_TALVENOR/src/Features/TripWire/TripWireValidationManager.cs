/*
 * Decides which blocking prompt, if any, a signed-in user sees. ValidateAll walks the session's
 * trip wires in a fixed priority order and returns the first prompt found as (false, action). If
 * no check stops it, it returns (true, null). The account, password, terms, bio, bank, headshot
 * and consent checks stop the walk whenever their flag is present. The dues, TIPP and physical
 * checks stop it only when the user's role is in their own role list. Each TripWireAction holds a
 * message and two items; a second item with an empty title and IsActionNeeded false means the
 * prompt has a single button.
 */
using System;
using System.Linq;
using TALVENOR.Features.Localization;
using TALVENOR.Framework.Authorization;
using TALVENOR.Features.TripWire.Model;

namespace TALVENOR.Features.TripWire
{
    public class TripWireValidationManager
    {
        /// <summary>
        /// userSession and its TripWires must be non-null. Order decides the result when several
        /// flags are set. For example, a session flagged IsAccountLocked and IsHeadshotMissing gets
        /// only the locked prompt. An Alumni session flagged IsTippDueAfterGracePeriod and
        /// IsBioInfoIncomplete gets the bio prompt, because the TIPP check passes for non-player
        /// roles.
        /// </summary>
        public static Tuple<bool, TripWireAction> ValidateAll(SessionInfo userSession)
        {
            //If any scenario fails/ actionItemAvailable -> return the Tuple
            if (userSession.TripWires.Contains(TripWireType.IsAccountInactive))
            {
                // Inactive is checked before locked, so a session with both flags gets the
                // inactive message.
                return ValidateAccount(TripWireType.IsAccountInactive);
            }
            if (userSession.TripWires.Contains(TripWireType.IsAccountLocked))
            {
                return ValidateAccount(TripWireType.IsAccountLocked);
            }
            if (userSession.TripWires.Contains(TripWireType.IsPasswordChangeRequired))
            {
                // A required password change comes before the terms prompt, so the terms stay
                // pending until this flag is cleared.
                return ValidateChangePassword();
            }
            if (userSession.TripWires.Contains(TripWireType.IsTermsAndConditionsRequired))
            {
                return ValidateTC();
            }
            if (userSession.TripWires.Contains(TripWireType.IsDuesPaymentAfterGracePeriod))
            {
                // After-grace dues are checked before during-grace dues. An eligible role flagged
                // for both gets the after-grace prompt, which offers no skip.
                var paymentAfter = ValidatePaymentAfterGracePeriod(userSession.Role);
                if (!paymentAfter.Item1)
                    return paymentAfter;
            }
            if (userSession.TripWires.Contains(TripWireType.IsDuesPaymentDuringGracePeriod))
            {
                // For roles outside the dues list this returns (true, null), and validation moves on
                // to the later checks such as training, bio or photo.
                var paymentDuring = ValidatePaymentDuringGracePeriod(userSession.Role);
                if (!paymentDuring.Item1)
                    return paymentDuring;
            }
            if (userSession.TripWires.Contains(TripWireType.IsTippDueAfterGracePeriod))
            {
                // Same as the payment checks: a non-player role returns success and the remaining
                // trip wires are still examined.
                var tippAfter = ValidateTippAfterGracePeriod(userSession);
                if (!tippAfter.Item1)
                    return tippAfter;
            }
            if (userSession.TripWires.Contains(TripWireType.IsTippDueDuringGracePeriod))
            {
                // For a player role, this prompt offers a skip and is the only action here that
                // sets Condition.
                var tippDuring = ValidateTippDuringGracePeriod(userSession);
                if (!tippDuring.Item1)
                    return tippDuring;
            }
            if (userSession.TripWires.Contains(TripWireType.IsMandatoryPhysicalAfterGracePeriod))
            {
                var physicalAfter = ValidatePhysicalAfterGracePeriod(userSession);
                if (!physicalAfter.Item1)
                    return physicalAfter;
            }
            if (userSession.TripWires.Contains(TripWireType.IsMandatoryPhysicalDuringGracePeriod))
            {
                var physicalDuring = ValidatePhysicalDuringGracePeriod(userSession);
                if (!physicalDuring.Item1)
                    return physicalDuring;
            }
            if (userSession.TripWires.Contains(TripWireType.IsBioInfoIncomplete))
            {
                // From here on the checks are not gated by role: a flag that is present always
                // ends the walk with its prompt.
                return ValidateBio();
            }
            if (userSession.TripWires.Contains(TripWireType.IsFinancialInfoIncomplete))
            {
                return ValidateBank();
            }
            if ( userSession.TripWires.Contains(TripWireType.IsHeadshotMissing))
            {
                return ValidateHeadshot();
            }
            if (userSession.TripWires.Contains(TripWireType.IsElectronicConsentFormRequired))
            {
                return ValidateElectronicConsentForm();
            }
            //if nothing fail, return the User to the Dash/Home page
            return new Tuple<bool, TripWireAction>(true, null);
        }

        /// <summary>
        /// Always fails and shows one agree button tagged with the consent trip wire, plus an empty
        /// second item.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateElectronicConsentForm()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.TripWireElectronicConsentFormMessage,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.IAgreeBtnText.ToUpper(),
                    IsActionNeeded = true,
                    Icon = "LaunchBlue",
                    TripWireType = TripWireType.IsElectronicConsentFormRequired
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };

            return new Tuple<bool, TripWireAction>(false, model);
        }

        /// <summary>
        /// Same shape as the consent prompt. Only the message and the trip wire type on the agree
        /// button differ.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateTC()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.TripWireTAndCMessage,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.IAgreeBtnText.ToUpper(),
                    IsActionNeeded = true,
                    Icon = "LaunchBlue",
                    TripWireType = TripWireType.IsTermsAndConditionsRequired
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };

            return new Tuple<bool, TripWireAction>(false, model);
        }
        /// <summary>
        /// Public so that callers can build the prompt for a given type. IsAccountInactive selects
        /// the inactive message and any other value selects the locked message. The send-email
        /// button carries the type that was passed in.
        /// </summary>
        public static Tuple<bool, TripWireAction> ValidateAccount(TripWireType tripWire)
        {
            var model = new TripWireAction()
            {
                MessageId = tripWire == TripWireType.IsAccountInactive ? Resources.TripWireInActiveAccountMessage : Resources.TripWireAccountLockedMessage,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.SendEmailBtnText,
                    IsActionNeeded = true,
                    TripWireType = tripWire
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };
            return new Tuple<bool, TripWireAction>(false, model);
        }

        /// <summary>
        /// Not reached from ValidateAll. Its send-email button leaves TripWireType and ActionId at
        /// their default values, so handlers cannot tell it apart by type.
        /// </summary>
        public static Tuple<bool, TripWireAction> ShowLoginFailurePoup()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.TripWireLoginFailedMessage,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.SendEmailBtnText,
                    IsActionNeeded = true
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };
            return new Tuple<bool, TripWireAction>(false, model);
        }

        /// <summary>
        /// Covers nine roles, the same ones that have a case in GetPaymentAmountAndRoleText. Any
        /// other role returns (true, null).
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidatePaymentDuringGracePeriod(Roles role)
        {
            if (new[] {Roles.RegisteredPlayer,
                     Roles.DivisionIPlayer,
                     Roles.DivisionIIPlayer,
                     Roles.Alumni,
                     Roles.QUATEZOCoach,
                     Roles.AlumniQUATEZOCoach,
                     Roles.AlumniQUATEZOAgent,
                     Roles.AlumniQUATEZOCoachQUATEZOAgent,
                     Roles.QUATEZOCoachQUATEZOAgent}.Any(a => role == a))
            {
                // Item1 is the amount and Item2 is the role text. The message receives the role
                // text as argument 0 and the amount as argument 1. DivisionIPlayer gives "Division
                // I Player" and "$1,250".
                var p = GetPaymentAmountAndRoleText(role);
                // Launch is ActionId 1 and skip is ActionId 2, and both carry the during-grace
                // type, so the user can put off paying.
                var model = new TripWireAction()
                {
                    MessageId = string.Format(Resources.TripWirePaymentDueMessage, p.Item2, p.Item1),
                    Action1 = new TripWireActionItem()
                    {
                        Title = Resources.LaunchBtnText.ToUpper(),
                        IsActionNeeded = true,
                        TripWireType = TripWireType.IsDuesPaymentDuringGracePeriod,
                        ActionId = 1
                    },
                    Action2 = new TripWireActionItem()
                    {
                        Title = Resources.SkipBtnTxt.ToUpper(),
                        IsActionNeeded = true,
                        TripWireType = TripWireType.IsDuesPaymentDuringGracePeriod,
                        ActionId = 2
                    }
                };
                return new Tuple<bool, TripWireAction>(false, model);

            }
            return new Tuple<bool, TripWireAction>(true, null);

        }

        /// <summary>
        /// Returns the amount and the role text for the dues message. Six of the nine roles pay
        /// "$150". A role without a case gets a null amount and an empty role text. The two dues
        /// checks never send such a role, because their role lists match these cases.
        /// </summary>
        private static Tuple<string, string> GetPaymentAmountAndRoleText(Roles role)
        {
            string amount = null;
            string roleText = string.Empty;
            switch (role)
            {
                case Roles.RegisteredPlayer:
                    amount = "$250";
                    roleText = "Registered Player";
                    break;
                case Roles.DivisionIPlayer:
                    amount = "$1,250";
                    roleText = "Division I Player";
                    break;
                case Roles.DivisionIIPlayer:
                    amount = "$300";
                    roleText = "Division II Player";
                    break;
                case Roles.Alumni:
                    roleText = "Alumni";
                    amount = "$150";
                    break;
                case Roles.QUATEZOCoach:
                    roleText = "QUATEZO Coach";
                    amount = "$150";
                    break;
                case Roles.AlumniQUATEZOCoach:
                    roleText = "Alumni/QUATEZO Coach";
                    amount = "$150";
                    break;
                case Roles.AlumniQUATEZOAgent:
                    roleText = "Alumni/QUATEZO Agent";
                    amount = "$150";
                    break;
                case Roles.AlumniQUATEZOCoachQUATEZOAgent:
                    roleText = "Alumni/QUATEZO Coach/QUATEZO Agent";
                    amount = "$150";
                    break;
                case Roles.QUATEZOCoachQUATEZOAgent:
                    roleText = "QUATEZO Coach/QUATEZO Agent";
                    amount = "$150";
                    break;
                default:
                    break;
            }

            return new Tuple<string, string>(amount, roleText);
        }

        /// <summary>
        /// Uses the same nine roles as the during-grace check. The prompt has only the launch
        /// button, so the user cannot skip it.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidatePaymentAfterGracePeriod(Roles role)
        {
            if (new[] {Roles.RegisteredPlayer,
                     Roles.DivisionIPlayer,
                     Roles.DivisionIIPlayer,
                     Roles.Alumni,
                     Roles.QUATEZOCoach,
                     Roles.AlumniQUATEZOCoach,
                     Roles.AlumniQUATEZOAgent,
                     Roles.AlumniQUATEZOCoachQUATEZOAgent,
                     Roles.QUATEZOCoachQUATEZOAgent}.Any(a => a == role))
            {
                var p = GetPaymentAmountAndRoleText(role);
                var model = new TripWireAction()
                {
                    MessageId = string.Format(Resources.TripWirePaymentDueAfterGracePeriodMessage, p.Item2, p.Item1),
                    Action1 = new TripWireActionItem()
                    {
                        Title = Resources.LaunchBtnText.ToUpper(),
                        IsActionNeeded = true,
                        TripWireType = TripWireType.IsDuesPaymentAfterGracePeriod,
                        ActionId = 1
                    },
                    Action2 = new TripWireActionItem()
                    {
                        Title = string.Empty,
                        IsActionNeeded = false
                    }
                };
                return new Tuple<bool, TripWireAction>(false, model);

            }
            return new Tuple<bool, TripWireAction>(true, null);
        }



        /// <summary>
        /// Always fails, with a single button for changing the password.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateChangePassword()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.ChnagePasswordMsg,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.ChangePasswordText.ToUpper(),
                    IsActionNeeded = true,
                    TripWireType = TripWireType.IsPasswordChangeRequired
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };
            return new Tuple<bool, TripWireAction>(false, model);
        }

        /// <summary>
        /// Applies only to the three player roles. Launch is ActionId 1 and skip is ActionId 2, and
        /// Condition is set to TIPP.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateTippDuringGracePeriod(SessionInfo sessionInfo)
        {
            if (new[] {Roles.RegisteredPlayer, Roles.DivisionIPlayer, Roles.DivisionIIPlayer}.Any(a => a == sessionInfo.Role))
            {
                var model = new TripWireAction()
                {
                    MessageId = Resources.TIPPMsg,
                    Condition = TripWireCondition.TIPP,
                    Action1 = new TripWireActionItem()
                    {
                        Title = Resources.LaunchBtnText.ToUpper(),
                        IsActionNeeded = true,
                        Icon = "LaunchBlue",
                        TripWireType = TripWireType.IsTippDueDuringGracePeriod,
                        ActionId = 1

                    },
                    Action2 = new TripWireActionItem()
                    {
                        Title = Resources.SkipBtnTxt.ToUpper(),
                        IsActionNeeded = true,
                        TripWireType = TripWireType.IsTippDueDuringGracePeriod,
                        ActionId = 2
                    }
                };
                return new Tuple<bool, TripWireAction>(false, model);
            }

            return new Tuple<bool, TripWireAction>(true, null);
        }

        /// <summary>
        /// Applies to the same three player roles as the during-grace check. It shows a single
        /// launch button and no skip.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateTippAfterGracePeriod(SessionInfo sessionInfo)
        {
            if (new[] { Roles.RegisteredPlayer, Roles.DivisionIPlayer, Roles.DivisionIIPlayer }.Any(a => a == sessionInfo.Role))
            {
                var model = new TripWireAction()
                {
                    MessageId = Resources.TIPPAfterGracePreiodMsg,
                    Action1 = new TripWireActionItem()
                    {
                        Title = Resources.LaunchBtnText.ToUpper(),
                        IsActionNeeded = true,
                        Icon = "LaunchBlue",
                        TripWireType = TripWireType.IsTippDueAfterGracePeriod,
                        ActionId = 1
                    },
                    Action2 = new TripWireActionItem()
                    {
                        Title = string.Empty,
                        IsActionNeeded = false
                    }
                };
                return new Tuple<bool, TripWireAction>(false, model);
            }

            return new Tuple<bool, TripWireAction>(true, null);
        }

        /// <summary>
        /// The expiration date is formatted as a two-digit day, an abbreviated month and a
        /// four-digit year. A null date passes null, which string.Format renders as empty text. The
        /// only button is Skip with ActionId 1, unlike the other skip buttons, which use 2.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidatePhysicalDuringGracePeriod(SessionInfo sessionInfo)
        {
            if (new[] {Roles.DivisionIPlayer, Roles.DivisionIIPlayer}.Any(a => a == sessionInfo.Role))
            {
                var model = new TripWireAction()
                {
                    MessageId = string.Format(Resources.MandatoryPhysicalMsg,
                      sessionInfo.PlayerPhysicalExpirationDate?.ToString("dd MMM yyyy")),
                    Action1 = new TripWireActionItem()
                    {
                        Title = Resources.SkipBtnTxt.ToUpper(),
                        IsActionNeeded = true,
                        TripWireType = TripWireType.IsMandatoryPhysicalDuringGracePeriod,
                        ActionId = 1
                    },
                    Action2 = new TripWireActionItem()
                    {
                        Title = string.Empty,
                        IsActionNeeded = false
                    }
                };
                return new Tuple<bool, TripWireAction>(false, model);
            }

            return new Tuple<bool, TripWireAction>(true, null);
        }

        private static Tuple<bool, TripWireAction> ValidatePhysicalAfterGracePeriod(SessionInfo sessionInfo)
        {
            if (new[] { Roles.DivisionIPlayer, Roles.DivisionIIPlayer }.Any(a => a == sessionInfo.Role))
            {
                var model = new TripWireAction()
                {
                    MessageId = Resources.MandatoryPhysicalAfterGracePeriodMsg,
                    Action1 = new TripWireActionItem()
                    {
                        Title = Resources.SendEmailBtnText,
                        IsActionNeeded = true,
                        TripWireType = TripWireType.IsMandatoryPhysicalAfterGracePeriod,
                        ActionId = 1
                    },
                    Action2 = new TripWireActionItem()
                    {
                        Title = string.Empty,
                        IsActionNeeded = false
                    }
                };
                return new Tuple<bool, TripWireAction>(false, model);
            }

            return new Tuple<bool, TripWireAction>(true, null);
        }

        /// <summary>
        /// Always fails, with a single button for completing the bio.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateBio()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.BioDetailsMsg,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.CompleteBioBtnTxt.ToUpper(),
                    IsActionNeeded = true,
                    TripWireType = TripWireType.IsBioInfoIncomplete
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };

            return new Tuple<bool, TripWireAction>(false, model);
        }

        /// <summary>
        /// Always fails, with a single button for completing the bank details.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateBank()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.BankDetailsMsg,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.CompleteBankDetailsBtnTxt.ToUpper(),
                    IsActionNeeded = true,
                    TripWireType = TripWireType.IsFinancialInfoIncomplete
                },
                Action2 = new TripWireActionItem()
                {
                    Title = string.Empty,
                    IsActionNeeded = false
                }
            };

            return new Tuple<bool, TripWireAction>(false, model);
        }

        /// <summary>
        /// The only check not gated by role that offers a skip: upload is ActionId 1 and skip is
        /// ActionId 2.
        /// </summary>
        private static Tuple<bool, TripWireAction> ValidateHeadshot()
        {
            var model = new TripWireAction()
            {
                MessageId = Resources.HeadshotDetailsMsg,
                Action1 = new TripWireActionItem()
                {
                    Title = Resources.UploadPhotoBtnTxt.ToUpper(),
                    IsActionNeeded = true,
                    TripWireType = TripWireType.IsHeadshotMissing,
                    ActionId = 1
                },
                Action2 = new TripWireActionItem()
                {
                    Title = Resources.SkipBtnTxt.ToUpper(),
                    IsActionNeeded = true,
                    TripWireType = TripWireType.IsHeadshotMissing,
                    ActionId = 2
                }
            };

            return new Tuple<bool, TripWireAction>(false, model);
        }

    }
}
