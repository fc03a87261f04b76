using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DallaVex.Shared
{
    /// <summary>
    /// Base of every view model: change notification, busy state, and validation driven by the
    /// DataAnnotations attributes on the view model's own properties.
    /// </summary>
    public class BaseViewModel : BaseNotify, INotifyDataErrorInfo, INotifyScrollToProperty
    {
        const BindingFlags PropertyFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Error messages of the last check, by property name; a valid property has no entry.
        /// </summary>
        public Dictionary<string, List<string>> Errors { get; } = new Dictionary<string, List<string>>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public event ScrollToPropertyHandler ScrollToProperty;

        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                if (SetPropertyChanged(ref isBusy, value))
                    SetPropertyChanged(nameof(IsNotBusy));
            }
        }

        public bool IsNotBusy
        {
            get => !IsBusy;
            set => IsBusy = !value;
        }

        public bool HasErrors => Errors.Any(e => e.Value.Count > 0);

        /// <summary>
        /// Runs a service call with an extra short timeout (5 seconds): a call that has not
        /// answered by then gives the default value, as a failed call does.
        /// </summary>
        protected async System.Threading.Tasks.Task<T> ExecuteWithExtraShortTimeout<T>(Func<System.Threading.Tasks.Task<T>> action)
        {
            var call = action();
            var finished = await System.Threading.Tasks.Task.WhenAny(call, System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(5)));
            return finished == call ? await call : default(T);
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return Errors.SelectMany(e => e.Value).ToList();
            return Errors.TryGetValue(propertyName, out List<string> messages) ? messages : new List<string>();
        }

        /// <summary>
        /// Name of the first property, in declaration order, that failed its last check; null when
        /// every property is valid.
        /// </summary>
        public string GetFirstInvalidPropertyName
        {
            get
            {
                foreach (var property in GetType().GetProperties(PropertyFlags))
                {
                    if (Errors.TryGetValue(property.Name, out List<string> messages) && messages.Count > 0)
                        return property.Name;
                }
                return Errors.FirstOrDefault(e => e.Value.Count > 0).Key;
            }
        }

        /// <summary>
        /// Runs the validation attributes of propertyName against value and records the result.
        /// </summary>
        public bool ValidateProperty(object value, [CallerMemberName] string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName))
                return true;

            var property = GetType().GetProperty(propertyName, PropertyFlags);
            var attributes = property?.GetCustomAttributes<ValidationAttribute>(true).ToList() ?? new List<ValidationAttribute>();
            var results = new List<ValidationResult>();
            var context = new ValidationContext(this) { MemberName = propertyName };
            if (property != null)
                context.DisplayName = property.GetCustomAttribute<DisplayAttribute>(true)?.GetName() ?? propertyName;

            bool isValid = attributes.Count == 0 || Validator.TryValidateValue(value, context, results, attributes);

            if (isValid)
                Errors.Remove(propertyName);
            else
                Errors[propertyName] = results.Select(r => r.ErrorMessage).ToList();

            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            SetPropertyChanged(nameof(HasErrors));
            return isValid;
        }

        /// <summary>
        /// Checks every property that carries a validation attribute; afterwards HasErrors and
        /// GetFirstInvalidPropertyName describe the whole view model.
        /// </summary>
        public bool Validate()
        {
            bool isValid = true;
            foreach (var property in GetType().GetProperties(PropertyFlags))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanRead)
                    continue;
                if (!property.GetCustomAttributes<ValidationAttribute>(true).Any())
                    continue;
                isValid &= ValidateProperty(property.GetValue(this), property.Name);
            }
            return isValid;
        }

        /// <summary>
        /// The messages of the last check, one result a message, named by the property it concerns.
        /// </summary>
        public List<ValidationResult> GetModelValidationResult()
        {
            return Errors.SelectMany(e => e.Value.Select(message => new ValidationResult(message, new[] { e.Key }))).ToList();
        }

        /// <summary>
        /// Clears the messages of propertyName so the property no longer counts in HasErrors (used
        /// for optional fields whose rules must not stop an update).
        /// </summary>
        public void InValidateProp(object value, string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName) || !Errors.Remove(propertyName))
                return;
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            SetPropertyChanged(nameof(HasErrors));
        }

        /// <summary>
        /// Replaces the messages of an invalid property with errorMessage.
        /// </summary>
        public void ChangeErrorMessageResults(string propertyName, string errorMessage)
        {
            if (!Errors.ContainsKey(propertyName))
                return;
            Errors[propertyName] = new List<string> { errorMessage };
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Adds errorMessage to the messages of propertyName, valid or not.
        /// </summary>
        public void AddErrorMessageResults(string propertyName, string errorMessage)
        {
            if (!Errors.TryGetValue(propertyName, out List<string> messages))
                Errors[propertyName] = messages = new List<string>();
            messages.Add(errorMessage);
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            SetPropertyChanged(nameof(HasErrors));
        }

        /// <summary>
        /// Asks the page to bring the control bound to propertyName into view.
        /// </summary>
        public void ScrollToControlProperty(string propertyName)
        {
            ScrollToProperty?.Invoke(propertyName);
        }

        /// <summary>
        /// Sets IsBusy while in scope: <c>using (new BaseViewModel.Busy(vm)) { ... }</c>.
        /// </summary>
        public class Busy : IDisposable
        {
            readonly BaseViewModel viewModel;

            public Busy(BaseViewModel viewModel)
            {
                this.viewModel = viewModel;
                if (this.viewModel != null)
                    this.viewModel.IsBusy = true;
            }

            public void Dispose()
            {
                if (viewModel != null)
                    viewModel.IsBusy = false;
            }
        }
    }
}
