/*
 * Spring.NET throws advice that runs after an advised method throws and writes data-access
 * failures to the system log; the exception itself still propagates to the caller.
 */
using Spring.Aop;
using Spring.Dao;
using System;
using System.Reflection;

namespace Code.Common.CommonException
{
    public class LogArgumentsThrowsAdvice : IThrowsAdvice
    {
        //方法调用异常时，通过该方法处理
        public void AfterThrowing(MethodInfo method, object[] args, object target, Exception exception)
        {
            // Only DataAccessException and its subclasses are logged; any other exception type
            // passes through with no logging.
            if (exception is DataAccessException)
            {
                EltemexSysLog.AddLog("数据库操作出错", exception);
            }
        }
    }
}
