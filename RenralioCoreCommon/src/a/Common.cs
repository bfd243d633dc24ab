/*
 * Reads named manifest resources from the running assembly and passes each stream to f.af: one
 * result is loaded as an in-memory assembly, the other is kept as a byte array. Each static
 * constructor runs once, the first time its type is used, and stores its result in a static
 * readonly field. The remaining classes are plain data holders for quiz items: a dropdown entry, a
 * blank or matching-answer record, and a connecting line between two endpoint controls. They share
 * no state and need no call order.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
namespace a {
    /// <summary>
    /// 载入加密的dll文件
    /// </summary>
    internal sealed class EncryptedAssemblyLoader {
        /// <summary>
        /// Assigned only inside the static constructor, and stays null when no resource name equals
        /// the assembly's simple name.
        /// </summary>
        private static readonly Assembly loadedAssembly;
        /// <summary>
        /// 解密原数据
        /// </summary>
        static EncryptedAssemblyLoader() {
            if (loadedAssembly == null) {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                string assemblyName = executingAssembly.GetName().Name;
                // Looks for a resource whose name exactly matches the simple assembly name; for an
                // assembly named "X", only a resource named "X" matches. The string == comparison
                // is ordinal and case-sensitive.
                foreach (string resourceName in executingAssembly.GetManifestResourceNames()) {
                    if (assemblyName == resourceName) {
                        Stream stream = executingAssembly.GetManifestResourceStream(assemblyName);
                        // The bytes that f.af returns for the resource stream are what
                        // Assembly.Load receives.
                        byte[] bytes = f.af(stream);
                        loadedAssembly = Assembly.Load(bytes);
                        // Returns on the first match, so at most one assembly is loaded.
                        return;
                    }                    
                }
            }
            
        }
    }
}
namespace Renralio.Core.Common.TestFile {
    /// <summary>
    /// 下拉菜单项
    /// </summary>
    public sealed class StructQuetionArr {
        private string name;
        private int realQuesID;//存储下拉菜单的编号
        /// <summary>
        /// 题库编号
        /// </summary>
        public int RealQuesID {
            get {
                return realQuesID;
            }
            set {
                realQuesID = value;
            }
        }
        public StructQuetionArr() {
            // Defaults give an empty name rather than null, so a new item's ToString returns an
            // empty string.
            this.Name = string.Empty;
            this.RealQuesID = 0;
            this.ListIndexCombo = 0f;
            this.MotherID = 0;
            this.Tag = null;
            this.Image = null;
        }
        /// <summary>
        /// 名称,用于显示下拉菜单的名称
        /// </summary>
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
        /// <summary>
        /// Stored as a float, so display-order values need not be whole numbers.
        /// </summary>
        private float listIndexCombo;//存储显示的顺序
        /// <summary>
        /// 列表中的编号
        /// </summary>
        public float ListIndexCombo {
            get {
                return listIndexCombo;
            }
            set {
                listIndexCombo = value;
            }
        }
        private int motherID;//存储下拉题目的父ID
        /// <summary>
        /// 父ID
        /// </summary>
        public int MotherID {
            get {
                return motherID;
            }
            set {
                motherID = value;
            }
        }
        /// <summary>
        /// Starts as null and can hold any object the caller attaches.
        /// </summary>
        private object tag;       
        /// <summary>
        /// 自由属性存储
        /// </summary>
        public object Tag {
            get {
                return tag;
            }
            set {
                tag = value;
            }
        }
        private Image image;
        /// <summary>
        /// 图片信息
        /// </summary>
        public Image Image {
            get {
                return image;
            }
            set {
                image = value;
            }
        }
        /// <summary>
        /// List controls that call ToString show the item's Name; if Name was set to null, null is
        /// returned.
        /// </summary>
        public override string ToString() {
            return this.Name;
        }
    }
}

namespace a {
    /// <summary>
    /// 载入加密的资源数据
    /// </summary>
    internal sealed class EncryptedResourceData {
        internal static readonly byte[] Data;
        /// <summary>
        /// 解密加密数据
        /// </summary>
        static EncryptedResourceData() {
            if (Data == null) {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                // The resource name is the simple assembly name written twice, so "X" gives "XX".
                // If no such resource exists, GetManifestResourceStream returns null, and that
                // null is passed to f.af as it is.
                Stream stream = executingAssembly.GetManifestResourceStream(executingAssembly.GetName().Name + executingAssembly.GetName().Name);
                Data = f.af(stream);
            }
        }

        public EncryptedResourceData() {
        }
    }
}
namespace Renralio.Core.Common.TestFile {
    /// <summary>
    /// 由于有配对题需要两个答案
    /// </summary>
    public sealed class PosAnswerForQuestion {
        public int pos;    //填空题对应的空格的位置        
        public string strReplate; //用于置换成下划线的字符串，字符串的长度对应的就是空格数
        public string AnswerTrue;//存放配对后的正确答案
        public string AnswerMixed;//配对后的乱序的另一半的答案
    }
}
namespace Renralio.Core.Common.TestFile {
    /// <summary>
    /// 存放连线的结束位置
    /// </summary>
    public sealed class LineDouble {
        public Point StartPoint;//连线开始位置
        public Point EndPoint;//连线结束位置
        public Point StartPointTrue;//两个连线开始位置中的正序
        public Point EndPointTrue;//两个连线的结束位置中的正序
        public int Width;//线条宽度
        public Color color;//连线颜色
        public int IndexStart;//开始端点控件Index
        public int IndexEnd;//结束端点控件Index
        public string strTrue; //显示的原始顺序的匹配端点
        public string strTrueP;//链接的原始顺序后的配对端点
        public string strMixed; //显示的乱序的匹配端点
        public string strMixedP;//链接的乱序后的配对端点
        /// <summary>
        /// Every Point starts at (0,0) and color is the default Color value. Width and both indexes
        /// start at 0, and the strings start empty rather than null, so they can be read before
        /// they are set.
        /// </summary>
        public LineDouble() {
            StartPoint = new Point();
            EndPoint = new Point();
            StartPointTrue = new Point();
            EndPointTrue = new Point();
            Width = 0;
            color = new Color();
            IndexStart = 0;
            IndexEnd = 0;
            strTrue = string.Empty;
            strTrueP = string.Empty;
            strMixed = string.Empty;
            strMixedP = string.Empty;
        }
    }
}
