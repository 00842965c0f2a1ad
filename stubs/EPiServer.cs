// Plain stand-in for the EPiServer CMS host.
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;

namespace EPiServer.Personalization.VisitorGroups
{
    public class VisitorGroupCriterionAttribute : Attribute
    {
        public string Category, DisplayName, Description;
    }

    public interface ICriterionModel
    {
        ICriterionModel Copy();
    }

    public abstract class CriterionModelBase : ICriterionModel
    {
        public abstract ICriterionModel Copy();

        protected ICriterionModel ShallowCopy()
        {
            return (ICriterionModel)MemberwiseClone();
        }
    }

    public abstract class CriterionBase<T>
    {
        public T Model { get; set; }

        public abstract bool IsMatch(IPrincipal principal, HttpContextBase httpContext);
    }

    public class EnumSelectionFactory
    {
    }

    static class Host
    {
        static void Main(string[] args)
        {
            foreach (Type type in Assembly.LoadFrom(args[0]).GetTypes())
            {
                var info = type.GetCustomAttribute<VisitorGroupCriterionAttribute>();
                if (info == null)
                    continue;
                Console.WriteLine(info.Category + ": " + info.DisplayName + " - " + info.Description);
                dynamic criterion = Activator.CreateInstance(type);
                // The model type comes from the first generic argument of the type's direct base
                // class, so each attributed type must derive straight from CriterionBase<TModel>;
                // the enum type for parsing args[1] is then read from the model's current
                // Condition value.
                dynamic model = Activator.CreateInstance(type.BaseType.GetGenericArguments()[0]);
                model.Condition = Enum.Parse(model.Condition.GetType(), args[1]);
                model.IP = args[2];
                Validator.ValidateObject(model, new ValidationContext(model));
                criterion.Model = model.Copy();
                Console.WriteLine("IsMatch: " + criterion.IsMatch(null, new HttpContextWrapper(new HttpContext(new SimpleWorkerRequest("/", "/", "", args.Length > 3 ? args[3] : null, null)))));
            }
        }
    }
}

namespace EPiServer.Web.Mvc.VisitorGroups
{
    public class DojoWidgetAttribute : Attribute
    {
        public Type SelectionFactoryType;
        public string AdditionalOptions;
    }
}
