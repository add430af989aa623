/*
 * Holds one process-wide Autofac container behind a static Instance. Callers add registrations,
 * then call Build with a flag that chooses mock or live implementations, and only after that
 * resolve services. Resolve before Build dereferences a null container. Every service registered
 * in RegisterServices is SingleInstance, so each of those interfaces resolves to one shared object
 * for the container's life. Other code, such as the authenticated HTTP handler, fetches services
 * through Instance rather than through constructor injection.
 */
using TALVENOR.Abstractions;
using TALVENOR.Features.Acceptance;
using TALVENOR.Features.Activity;
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Features.AppHealth;
using TALVENOR.Features.ArticleResource;
using TALVENOR.Features.CarbonTracker;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Benefits.Service;
using TALVENOR.Features.Config;
using TALVENOR.Features.Contacts.Service;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Forms.Service;
using TALVENOR.Features.Home;
using TALVENOR.Features.Login;
using TALVENOR.Features.News.Service;
using TALVENOR.Features.Partner;
using TALVENOR.Features.Password;
using TALVENOR.Features.Players;
using TALVENOR.Features.PingOneMFA.Services;
using TALVENOR.Features.Preliminary.Service;
using TALVENOR.Features.Profile;
using TALVENOR.Features.ProfileMyAccount.Services;
using TALVENOR.Features.ProfilePrizeMoney.Services;
using TALVENOR.Features.Ranking;
using TALVENOR.Features.Tournament;
using TALVENOR.Features.TripWire;
using TALVENOR.Features.TripWire.Service;
using TALVENOR.Features.Withdrawals;
using TALVENOR.Framework.Authorization;
using TALVENOR.Framework.Logs;
using TALVENOR.Services;
using Autofac;
using NewsArticleService = TALVENOR.Features.News.Service.NewsArticleService;

namespace TALVENOR.Utils
{
    public class ServiceLocator
    {
        /// <summary>
        /// Created once for the type. The protected constructor stops other code from making
        /// separate locators, though a subclass still could.
        /// </summary>
        public static ServiceLocator Instance { get; } = new ServiceLocator();

        /// <summary>
        /// Collects registrations until Build. Once the container exists, anything added here no
        /// longer reaches resolution.
        /// </summary>
        private readonly ContainerBuilder _containerBuilder;
        /// <summary>
        /// Null until Build runs, so Resolve calls made earlier throw NullReferenceException.
        /// </summary>
        private IContainer _container;

        protected ServiceLocator()
        {
            _containerBuilder = new ContainerBuilder();
        }

        public T Resolve<T>()
        {
            // Autofac throws ComponentNotRegisteredException when T was never registered, for
            // example ICarbonTrackerService while mock services are in use.
            return _container.Resolve<T>();
        }

        public object Resolve(System.Type type)
        {
            // Non-generic form for callers that only have a Type at run time; it has the same
            // preconditions and failures as the generic overload.
            return _container.Resolve(type);
        }

        /// <summary>
        /// Maps an interface to a concrete type with Autofac's default lifetime, which gives a new
        /// instance per resolve, unlike the shared services below. It takes effect only if called
        /// before Build.
        /// </summary>
        public void Register<TInterface, TImplementation>() where TImplementation : TInterface
        {
            _containerBuilder.RegisterType<TImplementation>().As<TInterface>();
        }

        /// <summary>
        /// Registers a concrete type as itself, so it resolves only by its own type. It too gives a
        /// new instance per resolve and works only before Build.
        /// </summary>
        public void Register<T>() where T : class
        {
            _containerBuilder.RegisterType<T>();
        }

        /// <summary>
        /// Adds every service registration, then builds the container once. A second call appends
        /// the same registrations to the builder again but keeps the existing container, so the
        /// flag from the first call decides which implementations run.
        /// </summary>
        public void Build(bool useMockServices)
        {
            RegisterServices(useMockServices);

            if (_container == null)
            {
                _container = _containerBuilder.Build();
            }
        }

        private void RegisterServices(bool useMockServices)
        {
            // This delegate creates the ReleaseConfig on the first resolve of IEnvironmentConfig,
            // in both modes, so mock runs also get a ReleaseConfig.
            _containerBuilder.Register(_ => new ReleaseConfig()).As<IEnvironmentConfig>().SingleInstance();
            // One registration exposes two services: ITelemetryService and ITracker both resolve
            // to the same shared TelemetryService object.
            _containerBuilder.RegisterType<TelemetryService>().As<ITelemetryService>().As<ITracker>().SingleInstance();

            // The mock branch swaps most services for Mock* types. It keeps the live
            // CountryService, AuthorizationService, AuditService and TippService, and registers
            // nothing for ICarbonTrackerService or IPingOneService.
            if (useMockServices)
            {
                // The mocks are SingleInstance too, so any in-memory state a mock holds lasts
                // across screens for as long as the container does.
                _containerBuilder.RegisterType<MockAuthenticationService>().As<IAuthenticationService>().SingleInstance();
                _containerBuilder.RegisterType<MockPasswordService>().As<IPasswordService>().SingleInstance();
                _containerBuilder.RegisterType<MockTripWireService>().As<ITripWireService>().SingleInstance();
                _containerBuilder.RegisterType<CountryService>().As<ICountryService>().SingleInstance();

                _containerBuilder.RegisterType<MockPlayerService>().As<IPlayerService>().SingleInstance();
                _containerBuilder.RegisterType<MockHomeService>().As<IHomeService>().SingleInstance();
                _containerBuilder.RegisterType<MockEntryService>().As<IEntryService>().SingleInstance();

                _containerBuilder.RegisterType<MockProtectedRankingService>().As<IProtectedRankingService>().SingleInstance();
                _containerBuilder.RegisterType<MockPreliminaryService>().As<IPreliminaryService>().SingleInstance();
                _containerBuilder.RegisterType<MockEntryActivityService>().As<IEntryActivityService>().SingleInstance();
                _containerBuilder.RegisterType<MockAcceptanceService>().As<IAcceptanceService>().SingleInstance();
                _containerBuilder.RegisterType<MockFindPartnerService>().As<IFindPartnerService>().SingleInstance();
                _containerBuilder.RegisterType<MockTournamentCalendarService>().As<ITournamentCalendarService>().SingleInstance();
                _containerBuilder.RegisterType<MockProfileService>().As<IProfileService>().SingleInstance();
                _containerBuilder.RegisterType<MockWithdrawalService>().As<IWithdrawalService>().SingleInstance();
                _containerBuilder.RegisterType<MockAddEditTeamService>().As<IAddEditTeamService>().SingleInstance();
                _containerBuilder.RegisterType<MockPrizeMoneyService>().As<IPrizeMoneyService>().SingleInstance();
                _containerBuilder.RegisterType<MockAppHealthService>().As<IAppHealthService>().SingleInstance();
                _containerBuilder.RegisterType<MockGlobalSettingsService>().As<IGlobalSettingsService>().SingleInstance();
                _containerBuilder.RegisterType<MockMyAccountService>().As<IMyAccountService>().SingleInstance();
                _containerBuilder.RegisterType<MockFormsService>().As<IFormsService>().SingleInstance();
                _containerBuilder.RegisterType<AuthorizationService>().As<IAuthorizationService>().SingleInstance();
                _containerBuilder.RegisterType<MockAllBenefitsService>().As<IAllBenefitsService>().SingleInstance();
                _containerBuilder.RegisterType<MockContactsService>().As<IContactsService>().SingleInstance();
                _containerBuilder.RegisterType<MockNewsArticleService>().As<INewsArticleService>().SingleInstance();
                _containerBuilder.RegisterType<MockNewsResourceService>().As<INewsResourceService>().SingleInstance();
                _containerBuilder.RegisterType<AuditService>().As<IAuditService>().SingleInstance();
                // TippService comes last here and third in the live branch. Position in the
                // builder does not matter because each interface is registered once per branch.
                _containerBuilder.RegisterType<TippService>().As<ITippService>().SingleInstance();
            }
            else
            {
                // The live branch registers 30 services, two more than the mock branch.
                // ICarbonTrackerService and IPingOneService exist only here, so code that resolves
                // them must not run with mock services.
                _containerBuilder.RegisterType<AuthenticationService>().As<IAuthenticationService>().SingleInstance();
                _containerBuilder.RegisterType<PasswordService>().As<IPasswordService>().SingleInstance();
                _containerBuilder.RegisterType<TippService>().As<ITippService>().SingleInstance();
                _containerBuilder.RegisterType<TripWireService>().As<ITripWireService>().SingleInstance();
                _containerBuilder.RegisterType<CountryService>().As<ICountryService>().SingleInstance();

                _containerBuilder.RegisterType<PlayerService>().As<IPlayerService>().SingleInstance();
                _containerBuilder.RegisterType<EntryService>().As<IEntryService>().SingleInstance();
                _containerBuilder.RegisterType<ProtectedRankingService>().As<IProtectedRankingService>().SingleInstance();
                _containerBuilder.RegisterType<PreliminaryService>().As<IPreliminaryService>().SingleInstance();
                _containerBuilder.RegisterType<HomeService>().As<IHomeService>().SingleInstance();
                _containerBuilder.RegisterType<AcceptanceService>().As<IAcceptanceService>().SingleInstance();
                _containerBuilder.RegisterType<FindPartnerService>().As<IFindPartnerService>().SingleInstance();
                _containerBuilder.RegisterType<TournamentCalendarService>().As<ITournamentCalendarService>().SingleInstance();
                _containerBuilder.RegisterType<EntryActivityService>().As<IEntryActivityService>().SingleInstance();
                _containerBuilder.RegisterType<ProfileService>().As<IProfileService>().SingleInstance();
                _containerBuilder.RegisterType<WithdrawalService>().As<IWithdrawalService>().SingleInstance();
                _containerBuilder.RegisterType<AddEditTeamService>().As<IAddEditTeamService>().SingleInstance();
                _containerBuilder.RegisterType<PrizeMoneyService>().As<IPrizeMoneyService>().SingleInstance();
                _containerBuilder.RegisterType<AppHealthService>().As<IAppHealthService>().SingleInstance();
                _containerBuilder.RegisterType<GlobalSettingsService>().As<IGlobalSettingsService>().SingleInstance();
                _containerBuilder.RegisterType<MyAccountService>().As<IMyAccountService>().SingleInstance();
                _containerBuilder.RegisterType<FormsService>().As<IFormsService>().SingleInstance();
                _containerBuilder.RegisterType<AuthorizationService>().As<IAuthorizationService>().SingleInstance();
                _containerBuilder.RegisterType<AllBenefitsService>().As<IAllBenefitsService>().SingleInstance();
                _containerBuilder.RegisterType<ContactsService>().As<IContactsService>().SingleInstance();
                _containerBuilder.RegisterType<NewsArticleService>().As<INewsArticleService>().SingleInstance();
                _containerBuilder.RegisterType<NewsResourceService>().As<INewsResourceService>().SingleInstance();
                _containerBuilder.RegisterType<CarbonTrackerService>().As<ICarbonTrackerService>().SingleInstance();
                _containerBuilder.RegisterType<AuditService>().As<IAuditService>().SingleInstance();
                _containerBuilder.RegisterType<PingOneService>().As<IPingOneService>().SingleInstance();
            }
        }
    }
}
