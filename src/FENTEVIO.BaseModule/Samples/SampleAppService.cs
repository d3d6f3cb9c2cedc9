/*
 * Sample service returning a fixed DTO whose Value is 42. GetAsync has no attribute of its own.
 * GetAuthorizedAsync has [Authorize], so only authenticated callers reach it.
 */
using Microsoft.AspNetCore.Authorization;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;

namespace FENTEVIO.BaseModule.Samples;

public class SampleAppService : BaseModuleAppService, ISampleAppService
{
    public Task<SampleDto> GetAsync()
    {
        return Task.FromResult(
            new SampleDto
            {
                Value = 42
            }
        );
    }

    [Authorize]
    public Task<SampleDto> GetAuthorizedAsync()
    {
        return Task.FromResult(
           new SampleDto
           {
               Value = 42
           }
       );
    }
}
