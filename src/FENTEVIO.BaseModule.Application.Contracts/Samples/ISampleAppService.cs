/*
 * Declares two async calls that each return a SampleDto.
 */
namespace FENTEVIO.BaseModule.Samples;

public interface ISampleAppService
{
    Task<SampleDto> GetAsync();

    Task<SampleDto> GetAuthorizedAsync();
}
