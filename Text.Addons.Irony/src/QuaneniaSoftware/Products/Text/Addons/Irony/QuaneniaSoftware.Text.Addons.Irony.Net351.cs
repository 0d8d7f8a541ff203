#define CODE_ANALYSIS

internal class Module
{
    internal static string Decode(string A_0, int A_1)
    {
        char[] chars = A_0.ToCharArray();
        int key = 346297290 + A_1;
        for (int i = 0; i < chars.Length; i++)
        {
            int index = i;
            var v = (short)chars[i];
            var k = (byte)(v & 0xFF ^ key++);
            var j = (byte)(v >> 8 ^ key++);
            var b = j;
            j = k;
            k = b;
            chars[index] = (char)(j << 8 | k);
        }
        return string.Intern(new string(chars));
    }
}

namespace QuaneniaSoftware.Products.Text.Addons.Irony
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager(Module.Decode("", 1), typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        public static string ExNotSupportedByImplementation
        {
            get {
                return ResourceManager.GetString(Module.Decode("", 8), resourceCulture);
            }
        }
        
        public static string ExTextSnapshotRangeDeleted
        {
            get {
                return ResourceManager.GetString(Module.Decode("борѲпѴяѫѧѯѦѶѳѧрЗђЙёёЛќильќ", 7), resourceCulture);
            }
        }
        
        public static string ExTextSnapshotRequiresCodeDocument
        {
            get {
                return ResourceManager.GetString(Module.Decode("дожѮяѰѦѵѢ", 13), resourceCulture);
            }
        }
    }
}
