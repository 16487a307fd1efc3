/*
 * Abstract base for plug-in processors: subclasses must implement Process, while PreProcess
 * accepts every PlugInInfo and Dispose does nothing unless overridden.
 */
namespace GalvaTix.PlugInFramework.Core
{
    public abstract class PlugInProcessor : IPlugInProcessor, System.IDisposable
    {
        string _name;
        public string Name { get { return _name; } set { _name = value; } }

        public PlugInProcessor()
        {
            // GetType returns the runtime subclass, so Name defaults to that subclass's
            // namespace-qualified name.
            this.Name = this.GetType().FullName;
        }

        public virtual bool PreProcess(PlugInInfo info)
        {
            return true;
        }

        public abstract void Process(IPlugIn plugIn);

        public virtual void Dispose()
        { 
        }
    }
 
}
