/*
 * Declares a one-operation WCF contract that updates rules from a component update request.
 */
using SwsWcfServices.DataContracts;
using System.ServiceModel;

namespace SwsWcfServices.Contracts
{
    [ServiceContract]
    public interface ISwsUpdateService {
        [OperationContract]
        ComponentUpdateResponse UpdateRules(ComponentUpdateRequest componentUpdateRequest);
    }
}
