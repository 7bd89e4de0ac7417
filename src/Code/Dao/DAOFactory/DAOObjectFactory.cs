/*
 * Builds the data-access objects handed to callers and wraps each in
 * ExceptionHandlingAspect.GetProxy together with a pipe-separated list of method names. The Spring
 * object factory behind the factory-built ones is created lazily on first use. It comes from an
 * XML file found by walking up from a configured or base directory, or else from a copy embedded
 * in the assembly. Shared CommonDAO instances are constructed directly with optional table and
 * connection arguments.
 */
using Code.Common.CommonException;
using Code.Dao.IDAO;
using Code.Dao.SqlServerDAO;
using Spring.Core.IO;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Xml;
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;

namespace Code.Dao.DAOFactory
{
    public class DAOObjectFactory
    {
        /// <summary>
        /// 配置文件对象
        /// </summary>
        private static IObjectFactory factory;
        /// <summary>
        /// Names passed with every CommonDAO proxy; a separate list is used because the common DAO
        /// exposes a different set of operations.
        /// </summary>
        private static string common_method = "Add|Update|Delete|Exists|GetCount|GetDataList|GetDataTable|GetPageDataList|GetPageDataTable|GetDataSet|ExecSql|ExecSqlTrans|ExecSp";
        /// <summary>
        /// Names passed with the proxies of the DAOs taken from the Spring factory.
        /// </summary>
        private static string method = "Add|AddTrans|Update|UpdateTrans|Delete|DeleteTrans|GetModel|GetDataForm|Exists|GetCount|GetList|GetDataList|GetDataTable|GetPageList|GetPageDataList|GetPageDataTable";
        private static IObjectFactory Factory
        {
            get
            {
                if (factory == null)
                {
                    // The DAOPath app setting overrides the start directory; without it the search
                    // starts at the application base directory.
                    string baseDirectory = ConfigurationManager.AppSettings["DAOPath"] ?? AppDomain.CurrentDomain.BaseDirectory;
                    // A trailing backslash is required because the walk-up below splits on
                    // backslashes and appends the file name directly.
                    if (baseDirectory.Substring(baseDirectory.Length - 1, 1) != "\\")
                        baseDirectory = baseDirectory + "\\";
                    bool foundOnDisk = true;
                    while (!File.Exists(baseDirectory + "Eltemex.DocSys.Objects.xml"))
                    {
                        // Searching backwards from Length-2 skips the trailing backslash, so the
                        // previous one marks the parent; for "C:\app\bin\" this yields "C:\app\",
                        // and at "C:\" no earlier backslash exists, so the result is -1.
                        int directoryHead = baseDirectory.LastIndexOf("\\", baseDirectory.Length - 2);
                        if (directoryHead < 0)
                        {
                            foundOnDisk = false;
                            break;
                        }
                        baseDirectory = baseDirectory.Substring(0, directoryHead + 1);
                    }

                    if (foundOnDisk)
                    {
                        IResource configXMLRes = new FileSystemResource(baseDirectory + "Eltemex.DocSys.Objects.xml");
                        factory = new XmlObjectFactory(configXMLRes);
                    }
                    else
                    {
                        // Fallback when no ancestor directory holds the file; if the resource is
                        // also absent, factory stays null and the search is repeated on the next
                        // access.
                        Stream config = Assembly.GetExecutingAssembly().GetManifestResourceStream("Code.Eltemex.DocSys.Objects.xml");
                        if (config != null)
                        {
                            StreamReader reader = new StreamReader(config);
                            string xml = reader.ReadToEnd();
                            reader.Close();
                            // The resource text is read fully into a string so the stream can be
                            // closed before Spring parses the XML.
                            IResource configXMLRes = new StringResource(xml, Encoding.UTF8);
                            factory = new XmlObjectFactory(configXMLRes);
                        }
                    }
                }
                return factory;
            }
        }

        public static ICommonCodeDAO CreateCommonCodeDAO()
        {
            return (ICommonCodeDAO)ExceptionHandlingAspect.GetProxy(Factory.GetObject("CommonCodeDAO"), method);
        }

        public static ICommonDAO CreateCommonDAO()
        {
            // CommonDAO is built directly, not taken from the XML configuration.
            return (ICommonDAO)ExceptionHandlingAspect.GetProxy(new CommonDAO(), common_method);
        }
        public static ICommonDAO CreateCommonDAO(string tableName)
        {
            return (ICommonDAO)ExceptionHandlingAspect.GetProxy(new CommonDAO(tableName), common_method);
        }

        public static ICommonDAO CreateCommonDAO(string dbConnectionString, string tableName)
        {
            return (ICommonDAO)ExceptionHandlingAspect.GetProxy(new CommonDAO(dbConnectionString, tableName), common_method);
        }

        public static ICommonCodeUnitDAO CreateCommonCodeUnitDAO()
        {
            return (ICommonCodeUnitDAO)ExceptionHandlingAspect.GetProxy(Factory.GetObject("CommonCodeUnitDAO"), method);
        }
    }
}
