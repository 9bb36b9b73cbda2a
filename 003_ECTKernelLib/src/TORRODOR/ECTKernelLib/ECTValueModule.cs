using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORRODOR.ECTKernelLib
{
    /// <summary>
    /// one ECTKernelLib Value Class
    /// holds all attributs for one ECO/TECH value
    /// </summary>
    public class ECTValue : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler PropertyChangedEvent;
        private string NameValue;
        private double ValueValue;
        private string UnitValue;
        private byte DigitsBehindCommaValue;

        /// <summary>
        /// Event that is raised when Property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Combining with a null delegate yields the added handler, so the first
                // subscription needs no special case.
                this.PropertyChangedEvent = (PropertyChangedEventHandler)System.Delegate.Combine(this.PropertyChangedEvent, value);
            }
            remove
            {
                this.PropertyChangedEvent = (PropertyChangedEventHandler)System.Delegate.Remove(this.PropertyChangedEvent, value);
            }
        }

        private void NotifyPropertyChanged(string Info)
        {
            // Handlers run synchronously on the thread that changed the property.
            if ((PropertyChangedEvent != null))
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(Info));
            }
        }

        /// <summary>
        /// Name stored in Value
        /// </summary>
        public string Name
        {
            get
            {
                return this.NameValue;
            }
            set
            {
                this.NameValue = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Value stored in Class
        /// needs Type double
        /// </summary>
        public double Value
        {
            get
            {
                return this.ValueValue;
            }
            set
            {
                this.ValueValue = value;
                // Raised on every assignment, even when the new number equals the old one.
                NotifyPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Unit as string stored in Class
        /// </summary>
        public string Unit
        {
            get
            {
                return this.UnitValue;
            }
            set
            {
                this.UnitValue = value;
                NotifyPropertyChanged("Unit");
            }
        }


        /// <summary>
        /// Decimal Digits behind Dot stored in Class
        /// </summary>
        public byte DigitsBehindComma
        {
            get
            {
                return this.DigitsBehindCommaValue;
            }
            set
            {
                this.DigitsBehindCommaValue = value;
                NotifyPropertyChanged("DigitsBehindComma");
            }
        }

        /// <summary>
        /// standard constructor for ECTValue
        /// holds one Value with units
        /// </summary>
        /// <param name="pName">Name of the Value (like: "Cooling Temperature")</param>
        /// <param name="pUnit">Unit stored as string (like: "Cel")</param>
        /// <param name="pDigitsBehindComma">Decimals behind Comma which represents the accuracy</param>
        public ECTValue(string pName, string pUnit, byte pDigitsBehindComma)
        {
            // Fields are set directly, so no notification is raised; Value stays 0 in this
            // overload.
            NameValue = pName;
            UnitValue = pUnit;
            DigitsBehindCommaValue = pDigitsBehindComma;
        }

        /// <summary>
        /// constructor for ECTValue
        /// holds one Value with units
        /// </summary>
        /// <param name="pName">Name of the Value (like: "Cooling Temperature")</param>
        /// <param name="pUnit">Unit stored as string (like: "Cel")</param>
        /// <param name="pDigitsBehindComma">Decimal Digits behind Dot stored in Class</param>
        /// <param name="pValue">Value stored in Class as type double</param>
        public ECTValue(string pName, string pUnit, byte pDigitsBehindComma, double pValue)
        {
            NameValue = pName;
            UnitValue = pUnit;
            DigitsBehindCommaValue = pDigitsBehindComma;
            // Goes through the setter, but no handler can be attached during construction, so the
            // notification reaches nobody.
            Value = pValue;            
        }

        /// <summary>
        /// provides a method to convert the double of VALUE to new string with Decimals
        /// used to display in GUI
        /// </summary>
        /// <returns>returns the string from double with given decimal format</returns>
        public string ValueToString()
        {
            // The pattern gets one '0' per decimal, e.g. 1234.5 with 2 digits gives "#,##0.00" and
            // "1,234.50"; group and decimal separators follow the current culture.
            return Microsoft.VisualBasic.Strings.Format(this.Value, "#,##0." + new string('0',this.DigitsBehindComma));
        }
    }

    /// <summary>
    /// Class to provide standard value for each Value
    /// and additional custom value if changed by user
    /// </summary>
    public class ECTValueDefaultValue : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler PropertyChangedEvent;

        private ECTValue _DefaultECTValue;
        private ECTValue DefaultECTValueValue
        {
            get
            {
                return this._DefaultECTValue;
            }
            set
            {
                // A fresh delegate can still unsubscribe the earlier one, because delegates with
                // the same target and method compare equal and Delegate.Remove drops the matching
                // entry.
                PropertyChangedEventHandler eventHandler = new PropertyChangedEventHandler(DefaultECTValue_PropertyChanged);
                if ((_DefaultECTValue != null))
                {
                    // Detach from the old value before replacing it; otherwise a replaced value
                    // would keep raising "DefaultECTValue.Value" on this holder.
                    _DefaultECTValue.PropertyChanged -= eventHandler;
                }
                this._DefaultECTValue = value;
                if ((_DefaultECTValue != null))
                {
                    _DefaultECTValue.PropertyChanged += eventHandler;
                }
            }
        }
        /// <summary>
        /// Any change of the inner value is reported under this one name, whether Value, Name, Unit
        /// or DigitsBehindComma changed.
        /// </summary>
        private void DefaultECTValue_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            //                                          "DefaultECTValue.Value" to ensure that the Value property is specified
            NotifyPropertyChanged("DefaultECTValue.Value");
        }

        private ECTValue _FreeInputECTValue;
        private ECTValue FreeInputECTValueValue
        {
            get
            {
                return this._FreeInputECTValue;
            }
            set
            {
                // Unsubscribing works the same way as for DefaultECTValue: the new delegate equals
                // the one added earlier.
                PropertyChangedEventHandler eventHandler = new PropertyChangedEventHandler(FreeInputECTValue_PropertyChanged);
                if ((_FreeInputECTValue != null))
                {
                    _FreeInputECTValue.PropertyChanged -= eventHandler;
                }
                this._FreeInputECTValue = value;
                if ((_FreeInputECTValue != null))
                {
                    _FreeInputECTValue.PropertyChanged += eventHandler;
                }
            }
        }
        /// <summary>
        /// Any property change of the override value is forwarded under this one name.
        /// </summary>
        private void FreeInputECTValue_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
                                                                     //                              "FreeInputECTValue.Value" to ensure that the Value property is specified
            NotifyPropertyChanged("FreeInputECTValue.Value");
        }

        private Boolean FreeInputValue;


        /// <summary>
        /// Event that is raised when Property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this.PropertyChangedEvent = (PropertyChangedEventHandler)System.Delegate.Combine(this.PropertyChangedEvent, value);
            }
            remove
            {
                this.PropertyChangedEvent = (PropertyChangedEventHandler)System.Delegate.Remove(this.PropertyChangedEvent, value);
            }
        }

        private void NotifyPropertyChanged(string Info)
        {
            if ((PropertyChangedEvent != null))
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(Info));
            }
        }


        /// <summary>
        /// "Standard"-Value with custom format
        /// and Units like ECTValue
        /// </summary>
        public ECTValue DefaultECTValue
        {
            get
            {
                return DefaultECTValueValue;
            }
            set
            {
                DefaultECTValueValue = value;
                // Raised after the new value is hooked up, so a listener reading DefaultECTValue
                // already gets the replacement.
                NotifyPropertyChanged("DefaultECTValue");
            }
        }
        
        /// <summary>
        /// contains the user custom value of type double
        /// </summary>
        public ECTValue FreeInputECTValue
        {
            get
            {
                return FreeInputECTValueValue;
            }
            set
            {
                FreeInputECTValueValue = value;
                NotifyPropertyChanged("FreeInputECTValue");
            }
        }
        
        /// <summary>
        /// if TRUE, use FreeInputECTValue, else use DefaultECTValue
        /// </summary>
        public Boolean FreeInput
        {
            get
            {
                return FreeInputValue;
            }
            set
            {
                FreeInputValue = value;
                NotifyPropertyChanged("FreeInput");
            }

        }

        /// <summary>
        /// combine the standard- and freeinput-Value to one Value and return it
        /// that should be used instead of DefaultECTValue to use every time the correct Value
        /// </summary>
        public ECTValue EffectiveECTValue
        {
            get
            {
                // No "EffectiveECTValue" notification is ever raised; listeners must watch
                // "FreeInput" and the two inner value names to know when this result changes. The
                // returned object is the stored instance itself, so edits through it change that
                // value.
                if (FreeInput)
                {
                    return FreeInputECTValue;
                }
                else
                {
                    return DefaultECTValue;
                }
            }
        }

        /// <summary>
        /// Constructor for class ECTValueDefaultValue
        /// few parameters
        /// </summary>
        /// <param name="pName">name of the value</param>
        /// <param name="pUnit">unit of the value as string</param>
        /// <param name="pDigitsBehindComma">amount of digits behind comma</param>
        public ECTValueDefaultValue(string pName, string pUnit, byte pDigitsBehindComma)
        {
            // Set through the field, so no "FreeInput" notification is raised.
            FreeInputValue = false;

            //               does this neccessary to hook up the PropertyChangedEventHandler
            DefaultECTValue = new ECTValue(pName, pUnit, pDigitsBehindComma);
            // Assigning through the public property routes through FreeInputECTValueValue, which
            // hooks the forwarding handler; setting the field directly would leave override
            // changes unreported. Both values are separate objects and start at 0.
            FreeInputECTValue = new ECTValue(pName, pUnit, pDigitsBehindComma);
        }

        /// <summary>
        /// Constructor for class ECTValueDefaultValue
        /// normal parameters
        /// </summary>
        /// <param name="pName">name of the value</param>
        /// <param name="pUnit">unit of the value as string</param>
        /// <param name="pDigitsBehindComma">amount of digits behind comma</param>
        /// <param name="pDefaultValue">(standard) value</param>
        public ECTValueDefaultValue(string pName, string pUnit, byte pDigitsBehindComma, double pDefaultValue)
        {
            FreeInputValue = false;

            DefaultECTValue = new ECTValue(pName, pUnit, pDigitsBehindComma, pDefaultValue);
            // The override starts equal to the standard value, so enabling FreeInput without an
            // entry shows the same number.
            FreeInputECTValue = new ECTValue(pName, pUnit, pDigitsBehindComma, pDefaultValue);
        }

        /// <summary>
        /// Constructor for class ECTValueDefaultValue 
        /// </summary>
        /// <param name="pName">name of the value</param>
        /// <param name="pUnit">unit of the value as string</param>
        /// <param name="pDigitsBehindComma">amount of digits behind comma</param>
        /// <param name="pDefaultValue">(standard) value</param>
        /// <param name="pIsFreeInput">Bool if user chosen Value is used inside EffectiveECTValue</param>
        /// <param name="pFreeInputValue">User chosen Value (double)</param>
        public ECTValueDefaultValue(string pName, string pUnit, byte pDigitsBehindComma, double pDefaultValue, Boolean pIsFreeInput, double pFreeInputValue)
        {
            FreeInputValue = false;

            DefaultECTValue = new ECTValue(pName, pUnit, pDigitsBehindComma, pDefaultValue);
            // The notification here reaches no subscriber yet, since the constructor has not
            // returned.
            FreeInput = pIsFreeInput;
            FreeInputECTValue = new ECTValue(pName, pUnit, pDigitsBehindComma, pFreeInputValue);
        }
    }
}
