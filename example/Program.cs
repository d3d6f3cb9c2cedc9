/*
 * Starts the module application, prints the sample value, creates a user from the command-line
 * arguments (name, password, then roles), makes that user current in the shared CurrentUser, and
 * prints its profile.
 */
#:project ../src/FENTEVIO.BaseModule.csproj
using FENTEVIO.BaseModule;
using FENTEVIO.BaseModule.Account;
using FENTEVIO.BaseModule.Samples;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Identity;
using Volo.Abp.Users;

var app = AbpApplicationFactory.Create<BaseModuleApplicationModule>();
T Get<T>() => app.GetRequiredService<T>();
Console.WriteLine((await Get<ISampleAppService>().GetAsync()).Value);
Get<CurrentUser>().Id = (await Get<IIdentityUserAppService>().CreateAsync(new(args[0], args[1], args[2..]))).Id;
var profile = await Get<IMudProfileAppService>().GetAsync();
Console.WriteLine($"{profile.UserName} {profile.Status} {string.Join(",", profile.Roles)}");
