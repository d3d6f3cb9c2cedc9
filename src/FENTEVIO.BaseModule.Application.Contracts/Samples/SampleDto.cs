/*
 * Holds a single integer Value returned by ISampleAppService calls.
 */
namespace FENTEVIO.BaseModule.Samples;

public class SampleDto
{
    public int Value { get; set; }
}
