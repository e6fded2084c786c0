// Stand-in for the Windows Workflow Foundation runtime (System.Activities), which Mono lacks and no
// registry serves. It holds only what Workflow1 and its XAML use, and runs the activity tree
// synchronously. Expressions are strings: "[name.Member.Method()]" is looked up among the
// workflow's values and then by reflection; text without brackets is a literal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities.Statements")]

namespace System.Activities
{
    /// <summary>
    /// Unlike System.Activities, where Activity is abstract and Implementation is a
    /// Func&lt;Activity&gt;, this stub's Activity is concrete and holds the child activity itself.
    /// </summary>
    [ContentProperty("Implementation")]
    public class Activity
    {
        public Activity Implementation
        { get; set; }

        protected internal virtual void Execute(IDictionary<string, object> values)
        {
            Implementation.Execute(values);
        }

        protected static object Evaluate(string expression, IDictionary<string, object> values)
        {
            if (!expression.StartsWith("[") || !expression.EndsWith("]"))
            {
                return expression;
            }
            string[] parts = expression.Substring(1, expression.Length - 2).Split('.');
            object value = values[parts[0]];
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].EndsWith("()"))
                {
                    value = value.GetType().GetMethod(parts[i].Substring(0, parts[i].Length - 2), Type.EmptyTypes).Invoke(value, null);
                }
                else
                {
                    value = value.GetType().GetProperty(parts[i]).GetValue(value, null);
                }
            }
            return value;
        }
    }

    public static class WorkflowInvoker
    {
        /// <summary>
        /// The real WorkflowInvoker.Invoke returns the workflow's output arguments as a dictionary;
        /// this stub returns nothing and starts each run with an empty value dictionary.
        /// </summary>
        public static void Invoke(Activity workflow)
        {
            workflow.Execute(new Dictionary<string, object>());
        }
    }

    public class DelegateInArgument
    {
        public string Name
        { get; set; }
    }

    [ContentProperty("Handler")]
    public class ActivityAction
    {
        public DelegateInArgument Argument
        { get; set; }
        public Activity Handler
        { get; set; }
    }
}

namespace System.Activities.Statements
{
    [ContentProperty("Activities")]
    public class Sequence : Activity
    {
        public Sequence()
        {
            Activities = new Collection<Activity>();
        }

        public Collection<Activity> Activities
        { get; private set; }

        protected internal override void Execute(IDictionary<string, object> values)
        {
            foreach (Activity activity in Activities)
            {
                activity.Execute(values);
            }
        }
    }

    [ContentProperty("Body")]
    public class ForEach : Activity
    {
        public string Values
        { get; set; }
        public ActivityAction Body
        { get; set; }

        protected internal override void Execute(IDictionary<string, object> values)
        {
            foreach (object item in (IEnumerable)Evaluate(Values, values))
            {
                values[Body.Argument.Name] = item;
                Body.Handler.Execute(values);
            }
        }
    }

    public class WriteLine : Activity
    {
        public string Text
        { get; set; }

        protected internal override void Execute(IDictionary<string, object> values)
        {
            Console.WriteLine(Evaluate(Text, values));
        }
    }
}
