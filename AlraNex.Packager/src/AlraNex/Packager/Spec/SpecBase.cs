/*
 * Shared base for specs, holding the wrapped package, the facade and a logger, plus key-value
 * settings stored as tagged values named "MPMS Configuration." followed by the setting name. For a
 * package without an owner, the settings sit on a child element with the "MPMS Configuration"
 * stereotype, and AddOrUpdateSetting creates that child on first write. An owned package carries
 * its settings itself. IsValid here only checks that a package is present, and subclasses add
 * their own checks.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace AlraNex.Packager.Spec
{
	public abstract class SpecBase
	{
		protected ILogger logger;

		protected ILoggerFactory loggerFactory;

		protected readonly IWeltaTroFacade Factory;

		public readonly IMyPackage ModelPackage;

		private IMyNamedElement settingsElement;

		private const string ConfigurationStereotype = "MPMS Configuration";

		protected const string CONFIG_ROOT_STEREOTYPE = "MPMS Configuration";

		public IMyNamedElement SettingsElement
		{
			get
			{
				return settingsElement;
			}
			private set
			{
				settingsElement = value;
			}
		}

		protected SpecBase(ILoggerFactory loggerFactory, IMyPackage element, IWeltaTroFacade factory)
		{
			logger = loggerFactory.CreateLogger<SpecBase>();
			this.loggerFactory = loggerFactory;
			Factory = factory;
			ModelPackage = element;
			// element must not be null, because its Owner is read here.
			if (element.Owner == null)
			{
				SettingsElement = element.OwnedElements.OfType<IMyNamedElement>().FirstOrDefault((IMyNamedElement m) => m.HasStereotype("MPMS Configuration", StringComparison.Ordinal));
			}
			else
			{
				SettingsElement = element;
			}
		}

		public virtual void SetName(string name)
		{
			ModelPackage.Name = name;
		}

		public string ReadSetting(string name, string defaultValue = null)
		{
			// An empty stored value is treated like a missing one and gives defaultValue.
			string text = SettingsElement?.GetTaggedValueByName(GetSettingKey(name))?.FirstOrDefault()?.Value;
			if (!string.IsNullOrEmpty(text))
			{
				return text;
			}
			return defaultValue;
		}

		public void AddOrUpdateSetting(string name, string value)
		{
			if (SettingsElement == null)
			{
				// Created under ModelPackage and named "Configuration", so that ReadSetting finds
				// it through the same SettingsElement afterwards.
				SettingsElement = Factory.CreateNewModelObject<IMyPackage>(ModelPackage.Identifier);
				SettingsElement.Name = "Configuration";
				SettingsElement.AddStereotype("MPMS Configuration");
			}
			SettingsElement.AddOrUpdateTaggedValue(GetSettingKey(name), value);
		}

		public void RemoveSetting(string name)
		{
			SettingsElement?.RemoveTaggedValue(GetSettingKey(name));
		}

		public virtual bool IsValid()
		{
			if (ModelPackage == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// For example "Timeout" becomes "MPMS Configuration.Timeout".
		/// </summary>
		private string GetSettingKey(string name)
		{
			return "MPMS Configuration." + name;
		}
	}
}
