/*
 * A reusable attribute carrying an optional module code string; several may sit on one target, and
 * the parameterless constructor leaves Code null.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 模块编码
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class CodeAttribute : Attribute
    {
        string code;
        public CodeAttribute() { }
        public CodeAttribute(string cd) 
        {
            code = cd;
        }

        public string Code
        {
            get { return code; }
        }
        
    }
}
