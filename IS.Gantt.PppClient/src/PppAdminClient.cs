using System;
using Newtonsoft.Json;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;

namespace IS.Gantt.PppClient
{
    public class PppAdminClient: PppClientBase
    {
        #region Constructors ///////////////////////
        
        /// <summary>
        /// Hands the base constructor a null typed as ModelClass, so overload resolution picks the
        /// base constructor taking a ModelClass.
        /// </summary>
        public PppAdminClient(ClientInfo clientInfo) : 
            base(clientInfo, (ModelClass)null)
        {
            ;
        }

        #endregion

        #region PublicAPI //////////////////////////

        public Boolean Connect()
        {
            // Uses the base Connect with the fixed name "ppp-admin" and returns its result
            // unchanged.
            return Connect("ppp-admin");
        }
        #endregion
    }
}
