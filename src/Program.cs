/*
 * Runs a Workflow1 instance synchronously on the calling thread, then exits.
 */
using System.Activities;
using System.ServiceModel;

namespace HelloAdoNetActivityPack
{
    class Program
    {
        static void Main(string[] args)
        {
            WorkflowInvoker.Invoke(new Workflow1());
        }
    }
}
