/*
 * Two marker attributes carry a value supplied at construction: FieldAttribute attaches a field
 * name string to a property, and LogAttribute attaches an on/off flag to a method. Both values can
 * still be changed afterwards through their public setters.
 */
using System;

namespace Code.Common.CommonException
{
    /// <summary>
    /// 属性标记类
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class FieldAttribute : Attribute
    {
        private string _FieldName;

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public FieldAttribute(String fieldName)
        {
            this.FieldName = fieldName;
        }
    }

    /// <summary>
    /// 记录日志特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public class LogAttribute : Attribute
    {
        private bool _isLog;

        public bool IsLog
        {
            get { return _isLog; }
            set { _isLog = value; }
        }

        public LogAttribute(bool isLog)
        {
            IsLog = isLog;
        }
    }
}
