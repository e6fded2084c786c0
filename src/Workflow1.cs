/*
 * Builds the Workflow1 activity from an embedded XAML resource by writing the parsed objects onto
 * the instance itself. The constructor and ISupportInitialize.EndInit both call
 * InitializeComponent, which loads at most once per instance. _XamlStaticHelper supplies the
 * schema context, built over a fixed assembly list that is cached for the process while the
 * context is held only weakly.
 */
namespace HelloAdoNetActivityPack {
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Xaml;
    using System.Xml;
    using Microsoft.CSharp;
    using Microsoft.Data.Activities;
    using XamlStaticHelperNamespace;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class Workflow1 : System.Activities.Activity, System.ComponentModel.ISupportInitialize {
        
        private bool _contentLoaded;
        public Workflow1() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Returns at once when _contentLoaded is set; the flag is set before loading, so a load
        /// that threw is not retried. Otherwise it opens the resource chosen by FindResource, reads
        /// it over the helper's schema context, and transforms it into a writer whose
        /// RootObjectInstance is this object, so properties land here rather than on a new root;
        /// private access to Workflow1 lets the XAML set non-public members. Readers and writer are
        /// disposed in a finally block if created.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if ((this._contentLoaded == true)) {
                return;
            }
            this._contentLoaded = true;
            string resourceName = this.FindResource();
            System.IO.Stream stream = typeof(Workflow1).Assembly.GetManifestResourceStream(resourceName);
            System.Xml.XmlReader reader = null;
            System.Xaml.XamlReader xamlReader = null;
            System.Xaml.XamlObjectWriter writer = null;
            try {
                System.Xaml.XamlSchemaContext schemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
                reader = XmlReader.Create(stream);
                XamlXmlReaderSettings readerSettings = new XamlXmlReaderSettings();
                readerSettings.LocalAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                readerSettings.AllowProtectedMembersOnRoot = true;
                xamlReader = new XamlXmlReader(reader, schemaContext, readerSettings);
                XamlObjectWriterSettings writerSettings = new XamlObjectWriterSettings();
                writerSettings.RootObjectInstance = this;
                writerSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(Workflow1));
                writer = new XamlObjectWriter(schemaContext, writerSettings);
                System.Xaml.XamlServices.Transform(xamlReader, writer);
            }
            finally {
                if ((reader != null)) {
                    ((System.IDisposable)(reader)).Dispose();
                }
                if ((xamlReader != null)) {
                    ((System.IDisposable)(xamlReader)).Dispose();
                }
                if ((writer != null)) {
                    ((System.IDisposable)(writer)).Dispose();
                }
            }
        }
        
        /// <summary>
        /// Returns the first manifest resource name, in the assembly's listing order, that contains
        /// ".Workflow1.g.xaml" or equals "Workflow1.g.xaml"; for example
        /// "HelloAdoNetActivityPack.Workflow1.g.xaml" matches through Contains.
        /// </summary>
        private string FindResource() {
            string[] resources = typeof(Workflow1).Assembly.GetManifestResourceNames();
            for (int i = 0; (i < resources.Length); i = (i + 1)) {
                string manifestResourceName = resources[i];
                if ((manifestResourceName.Contains(".Workflow1.g.xaml") || manifestResourceName.Equals("Workflow1.g.xaml"))) {
                    return manifestResourceName;
                }
            }
            // Reached only when no name matches, including when the assembly has no resources.
            throw new System.InvalidOperationException("Resource not found.");
        }
        
        void System.ComponentModel.ISupportInitialize.BeginInit() {
        }
        
        /// <summary>
        /// After the constructor has loaded, this call finds the flag set and does nothing.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.EndInit() {
            this.InitializeComponent();
        }
    }
}

namespace XamlStaticHelperNamespace
{
    internal class _XamlStaticHelper
    {
        /// <summary>
        /// Weakly held, so the garbage collector may reclaim the schema context; the getter then
        /// builds a new one.
        /// </summary>
        private static System.WeakReference schemaContextField;
        
        private static System.Collections.Generic.IList<System.Reflection.Assembly> assemblyListField;
        
        internal static System.Xaml.XamlSchemaContext SchemaContext
        {
            get
            {
                System.Xaml.XamlSchemaContext schemaContext = null;
                if ((schemaContextField != null))
                {
                    schemaContext = ((System.Xaml.XamlSchemaContext)(schemaContextField.Target));
                    if ((schemaContext != null))
                    {
                        return schemaContext;
                    }
                }
                if ((AssemblyList.Count > 0))
                {
                    schemaContext = new System.Xaml.XamlSchemaContext(AssemblyList);
                }
                else
                {
                    schemaContext = new System.Xaml.XamlSchemaContext();
                }
                schemaContextField = new System.WeakReference(schemaContext);
                return schemaContext;
            }
        }
        
        /// <summary>
        /// Built once on first access and then strongly held for the process lifetime.
        /// </summary>
        internal static System.Collections.Generic.IList<System.Reflection.Assembly> AssemblyList
        {
            get
            {
                if ((assemblyListField == null))
                {
                    assemblyListField = LoadAssemblies();
                }
                return assemblyListField;
            }
        }
        
        /// <summary>
        /// Twelve assemblies by full name plus the executing assembly, so the XAML can also resolve
        /// types from this program.
        /// </summary>
        private static System.Collections.Generic.IList<System.Reflection.Assembly> LoadAssemblies() {
            System.Collections.Generic.IList<System.Reflection.Assembly> assemblies = new System.Collections.Generic.List<System.Reflection.Assembly>();
            assemblies.Add(Load("Microsoft.CSharp, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            assemblies.Add(Load("Microsoft.Data.Activities, Version=1.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            assemblies.Add(Load("mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            assemblies.Add(Load("System.Core, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System.Data, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System.ServiceModel.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            assemblies.Add(Load("System.ServiceModel, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System.Xaml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System.Xml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(Load("System.Xml.Linq, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            assemblies.Add(System.Reflection.Assembly.GetExecutingAssembly());
            return assemblies;
        }
        
        private static System.Reflection.Assembly Load(string assemblyFullName) {
            System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(assemblyFullName);
            // Parsed from the name string before loading, so the retry can keep it.
            byte[] publicKeyToken = assemblyName.GetPublicKeyToken();
            System.Reflection.Assembly assembly = null;
            try
            {
                assembly = System.Reflection.Assembly.Load(assemblyName.FullName);
            }
            catch (System.Exception)
            {
                System.Reflection.AssemblyName shortAssemblyName = new System.Reflection.AssemblyName(assemblyName.Name);
                if ((publicKeyToken != null))
                {
                    shortAssemblyName.SetPublicKeyToken(publicKeyToken);
                }
                assembly = System.Reflection.Assembly.Load(shortAssemblyName);
            }
            return assembly;
        }
    }
}
