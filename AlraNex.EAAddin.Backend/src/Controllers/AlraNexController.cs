/*
 * Exposes one action-dispatching endpoint. For the Diff action it passes a repository file path
 * and two revisions to AlraNexUtils.CompareWithAlraNex, and it reports both results and failures
 * as a plain string.
 */
using System;
using AlraNex.EAAddin.Backend.DataContracts;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using AlraNex.EAAddin.Backend.Utils;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin.Backend.Controllers
{
    public class AlraNexController : BaseController
    {
        public AlraNexController(ILoggerFactory loggerFactory) : base(loggerFactory) { }

        public enum AlraNexAction
        {
            Diff
        }

        /// <summary>
        /// An empty string means the comparison ran without throwing. Any other string is either an
        /// unknown-action notice or the message of a caught exception.
        /// </summary>
        public string Get(AlraNexAction action, string fileInRepoPath, Revision revision1, Revision revision2)
        {
            try
            {
                switch (action)
                {
                    case AlraNexAction.Diff:
                        AlraNexUtils.CompareWithAlraNex(loggerFactory, fileInRepoPath, revision1, revision2);
                        return "";
                    default:
                        logger.LogWarning($"Unknown action: {action}");
                        return $"Unknown action: {action}";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
