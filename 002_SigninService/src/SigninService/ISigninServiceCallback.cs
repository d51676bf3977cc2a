using System.ServiceModel;

namespace SigninService
{
    public interface ISigninServiceCallback
    {
        // One-way: the service calls it from inside its own single-threaded operations.
        [OperationContract(IsOneWay = true)]
        void OnServiceStop();
    }
}
