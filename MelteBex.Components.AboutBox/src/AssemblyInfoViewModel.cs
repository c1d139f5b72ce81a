/*
 * Holds five display strings of an assembly for WPF binding and raises PropertyChanged whenever
 * one of them actually changes. It is either filled from an AssemblyInfoWrapper, where Company,
 * Title and Description become Author, ProductName and Details, or created empty. When created
 * empty, fixed sample values appear only inside a designer.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using MelteBex.Components.AboutBox.Contracts;
using MelteBex.Components.AboutBox.Plugin;

class AssemblyInfoViewModel : INotifyPropertyChanged, IAssemblyInfo
{
    private string _details;

    private string _author;

    private string _version;

    private string _productName;

    private string _productVersion;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyInfoViewModel"/> class.
    /// </summary>
    /// <param name="assemblyInfo">An instance of the <see cref="AssemblyInfoWrapper"/> class.</param>
    public AssemblyInfoViewModel(AssemblyInfoWrapper assemblyInfo)
    {
        // Expects a non-null wrapper with a non-null Version, because Version.ToString() is called
        // on it. The other four values may be null and are copied as they are.
        this.Author = assemblyInfo.Company;
        this.ProductVersion = assemblyInfo.ProductVersion;
        this.Details = assemblyInfo.Description;
        this.ProductName = assemblyInfo.Title;
        this.Version = assemblyInfo.Version.ToString();
    }

    public AssemblyInfoViewModel()
    {
        // Outside a designer the instance keeps all five values null. The throwaway
        // DependencyObject exists only to query the attached design-mode property.
        if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
        {
            this.ProductName = "MyProduct";
            this.Details = "Copyright © 2012, MelteBex Software GmbH";
            this.Author = "MelteBex Software GmbH";
            this.Version = "Version: 1.0.0.0";
            this.ProductVersion = "Product Version: 1.5 RC 1";
        }
    }

    public string Details
    {
        get { return this._details; }
        set
        {
            // Assigning the current value returns early, so bindings get no event. String ==
            // compares contents, so an equal but distinct string also counts as unchanged.
            if (this._details == value)
            {
                return;
            }

            this._details = value;
            this.OnPropertyChanged("Details");
        }
    }

    public string Author
    {
        get { return this._author; }
        set
        {
            if (this._author == value)
            {
                return;
            }

            this._author = value;
            this.OnPropertyChanged("Author");
        }
    }

    public string Version
    {
        get { return this._version; }
        set
        {
            if (this._version == value)
            {
                return;
            }

            this._version = value;
            this.OnPropertyChanged("Version");
        }
    }

    public string ProductName
    {
        get { return this._productName; }
        set
        {
            if (this._productName == value)
            {
                return;
            }

            this._productName = value;
            this.OnPropertyChanged("ProductName");
        }
    }

    public string ProductVersion
    {
        get { return this._productVersion; }
        set
        {
            if (this._productVersion == value)
            {
                return;
            }

            this._productVersion = value;
            this.OnPropertyChanged("ProductVersion");
        }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // The handler is read into a local once, so a subscriber removed between the null test and
        // the call cannot cause a null invocation. The setters pass their property names
        // explicitly.
        PropertyChangedEventHandler handler = this.PropertyChanged;
        if (handler == null)
            return;
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
}
