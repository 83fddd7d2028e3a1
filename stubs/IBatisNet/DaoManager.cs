// Replacement for the IBatisNet.DataAccess library, which no package registry serves:
// only the members that the pages call. It reads the site's dao.config.
using System;
using System.Web;
using System.Xml;

namespace IBatisNet.DataAccess
{
    /// <summary>
    /// GetInstance reloads dao.config on each call and picks a context; GetDao builds the class
    /// mapped to an interface, passing that context's connection string.
    /// </summary>
    public interface IDaoManager
    {
        object GetDao(Type daoInterface);
    }

    public class DaoManager : IDaoManager
    {
        private readonly XmlElement context;

        private DaoManager(XmlElement context)
        {
            this.context = context;
        }

        public static IDaoManager GetInstance()
        {
            return Find("context[@default='true']");
        }

        public static IDaoManager GetInstance(string contextName)
        {
            return Find("context[@id='" + contextName + "']");
        }

        private static IDaoManager Find(string path)
        {
            XmlDocument config = new XmlDocument();
            config.Load(HttpRuntime.AppDomainAppPath + "dao.config");
            XmlElement context = (XmlElement)config.DocumentElement.SelectSingleNode(path);
            if (context == null)
                throw new ArgumentException("dao.config has no " + path);
            return new DaoManager(context);
        }

        public object GetDao(Type daoInterface)
        {
            foreach (XmlElement dao in context.SelectNodes("dao"))
            {
                if (dao.GetAttribute("interface") == daoInterface.FullName)
                    return Activator.CreateInstance(Type.GetType(dao.GetAttribute("implementation"), true),
                        context.GetAttribute("connectionString"));
            }
            return null;
        }
    }
}
