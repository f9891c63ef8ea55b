/*
 * Lets a source raise configuration requests as a command with optional bytes.
 */
namespace Lanrorel.Driver.Interfaces
{
    public interface IProviderConfig
    {

        event AudioProviderConfigEventHandler OnRequestConfig;
    }
}
