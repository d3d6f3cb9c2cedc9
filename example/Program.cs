#:project ../src/FENTEVIO.BaseModule.csproj
using FENTEVIO.BaseModule;
using FENTEVIO.BaseModule.Samples;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;

var app = AbpApplicationFactory.Create<BaseModuleApplicationModule>();
Console.WriteLine((await app.GetRequiredService<ISampleAppService>().GetAsync()).Value);
