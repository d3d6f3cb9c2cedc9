// Stand-in for ABP and EasyAbp, which no registry here serves.
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectExtending;
using Volo.Abp.Settings;
using Volo.Abp.Users;

namespace Volo.Abp
{
    public class BusinessException(string code) : Exception(code);

    public static class AbpApplicationFactory
    {
        /// <summary>
        /// Returns a plain provider at once, unlike ABP, whose factory gives an application object
        /// that needs initializing.
        /// </summary>
        public static IServiceProvider Create<TStartupModule>()
        {
            var services = new ServiceCollection().AddSingleton<CurrentUser>().AddSingleton<SettingProvider>();
            void Load(Type type)
            {
                // A module reached through two DependsOn paths is created and configured twice
                // here; ABP loads each module once.
                foreach (var dependency in type.GetCustomAttributes<DependsOnAttribute>().SelectMany(d => d.Types)) Load(dependency);
                var module = (AbpModule)Activator.CreateInstance(type);
                module.ConfigureServices(module.Context = new(services));
            }
            Load(typeof(TStartupModule));
            // Registers only ApplicationService subclasses from the startup module's assembly and
            // never the class itself, whereas ABP registers conventionally across all module
            // assemblies and exposes the class too.
            foreach (var type in typeof(TStartupModule).Assembly.GetTypes().Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ApplicationService))))
            {
                foreach (var serviceType in type.GetCustomAttribute<ExposeServicesAttribute>()?.ServiceTypes ?? type.GetInterfaces().Where(i => type.Name.EndsWith(i.Name[1..])).ToArray())
                {
                    var descriptor = ServiceDescriptor.Transient(serviceType, p =>
                    {
                        var service = (ApplicationService)ActivatorUtilities.CreateInstance(p, type);
                        service.Services = p;
                        return service;
                    });
                    if (type.GetCustomAttribute<DependencyAttribute>()?.ReplaceServices == true) services.Replace(descriptor);
                    else services.TryAdd(descriptor);
                }
            }
            var provider = services.BuildServiceProvider();
            provider.GetService<IMapper>(); // checks the maps at start
            return provider;
        }
    }
}

namespace Volo.Abp.Modularity
{
    public abstract class AbpModule
    {
        internal ServiceConfigurationContext Context;
        public virtual void ConfigureServices(ServiceConfigurationContext context) { }
        protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class => Context.Services.Configure(configure);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsOnAttribute(params Type[] types) : Attribute
    {
        public Type[] Types => types;
    }

    public record ServiceConfigurationContext(IServiceCollection Services);
}

namespace Volo.Abp.DependencyInjection
{
    public class DependencyAttribute : Attribute
    {
        public bool ReplaceServices { get; set; }
    }

    public class ExposeServicesAttribute(params Type[] serviceTypes) : Attribute
    {
        public Type[] ServiceTypes => serviceTypes;
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule;
}

namespace Volo.Abp.Application.Dtos
{
    public record ListResultDto<T>;
}

namespace Volo.Abp.Application.Services
{
    public abstract class ApplicationService
    {
        internal IServiceProvider Services;
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }
        protected CurrentUser CurrentUser => Services.GetRequiredService<CurrentUser>();
        protected IMapper ObjectMapper => Services.GetRequiredService<IMapper>();
        protected SettingProvider SettingProvider => Services.GetRequiredService<SettingProvider>();
        protected Uow.UnitOfWork CurrentUnitOfWork { get; } = new();
    }
}

namespace Volo.Abp.Users
{
    /// <summary>
    /// Id is settable here, while ABP's CurrentUser reads it from the claims principal.
    /// </summary>
    public class CurrentUser
    {
        public Guid? Id { get; set; }
        public Guid GetId() => Id.Value;
    }
}

namespace Volo.Abp.Settings
{
    public class SettingProvider
    {
        /// <summary>
        /// Always throws here; ABP reads the setting and reports whether its value is true.
        /// </summary>
        public Task<bool> IsTrueAsync(string name) => throw new NotSupportedException();
    }
}

namespace Volo.Abp.Uow
{
    public class UnitOfWork
    {
        public Task SaveChangesAsync() => throw new NotSupportedException();
    }
}

namespace Volo.Abp.Data
{
    public interface IHasExtraProperties
    {
        Dictionary<string, object> ExtraProperties { get; }
    }
}

namespace Volo.Abp.ObjectExtending
{
    public class ExtensibleObject : Data.IHasExtraProperties
    {
        public Dictionary<string, object> ExtraProperties { get; } = [];
        /// <summary>
        /// Throws here, while ABP stores the value in ExtraProperties.
        /// </summary>
        public void SetProperty(string name, object value) => throw new NotSupportedException();
        public void MapExtraPropertiesTo(Data.IHasExtraProperties destination) => throw new NotSupportedException();
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
    {
        Task<TEntity> GetAsync(TKey id);
        Task<TEntity> UpdateAsync(TEntity entity);
    }
}

namespace Volo.Abp.BlobStoring
{
    public interface IBlobContainer
    {
        Task SaveAsync(string name, byte[] bytes, bool overrideExisting);
        Task<byte[]> GetAllBytesOrNullAsync(string name);
    }

    public interface IBlobContainerFactory
    {
        IBlobContainer Create<TContainer>();
    }

    public class BlobContainer : IBlobContainer
    {
        public Task SaveAsync(string name, byte[] bytes, bool overrideExisting) => throw new NotSupportedException();
        public Task<byte[]> GetAllBytesOrNullAsync(string name) => throw new NotSupportedException();
    }

    public class BlobContainerFactory : IBlobContainerFactory
    {
        /// <summary>
        /// Returns a container whose calls always throw, unlike ABP, which stores and reads blobs
        /// through a provider.
        /// </summary>
        public IBlobContainer Create<TContainer>() => new BlobContainer();
    }
}

namespace Volo.Abp.Authorization.Permissions
{
    public interface IPermissionChecker;

    public class PermissionChecker : IPermissionChecker;
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule;

    public class AbpAutoMapperOptions
    {
        internal readonly Dictionary<Assembly, bool> Assemblies = [];
        public void AddMaps<TModule>(bool validate = false) => Assemblies[typeof(TModule).Assembly] = validate;
    }

    public static class AbpAutoMapperExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) => services.AddSingleton(p =>
        {
            var assemblies = p.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Assemblies;
            var configuration = new MapperConfiguration(c => c.AddMaps(assemblies.Keys));
            if (assemblies.ContainsValue(true)) configuration.AssertConfigurationIsValid();
            return configuration.CreateMapper();
        });

        // AutoMapper maps ExtraProperties by name.
        public static IMappingExpression<TSource, TDestination> MapExtraProperties<TSource, TDestination>(this IMappingExpression<TSource, TDestination> map) => map;
    }
}

namespace EasyAbp.Abp.DynamicMenu
{
    public class AbpDynamicMenuApplicationModule : AbpModule;
}

namespace Volo.Abp.Identity.Settings
{
    public static class IdentitySettingNames
    {
        public static class User
        {
            public const string IsUserNameUpdateEnabled = nameof(IsUserNameUpdateEnabled);
            public const string IsEmailUpdateEnabled = nameof(IsEmailUpdateEnabled);
        }
    }
}

namespace Volo.Abp.Account
{
    public class ProfileDto : ExtensibleObject
    {
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string PhoneNumber { get; set; }
    }

    public class UpdateProfileDto : ProfileDto
    {
        public string ConcurrencyStamp { get; set; }
    }

    public record ChangePasswordInput(string CurrentPassword, string NewPassword);

    public class AbpAccountApplicationModule : AbpModule;
}
