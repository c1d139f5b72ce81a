using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using Microsoft.Extensions.Logging;

/// <summary>
/// The TemplateParameterDiffRule class.
/// </summary>
internal class TemplateParameterDiffRule : AbstractDiffRule<IMyTemplateParameter>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule unchanged.
	/// </summary>
	public TemplateParameterDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imytemplateparameter item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyTemplateParameter.</param>
	/// <param name="rhs">The right IMyTemplateParameter.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyTemplateParameter lhs, IMyTemplateParameter rhs, ICollection<InformationEntry> info)
	{
		// Default, Signature and ParameteredElement are each compared as single references; every
		// call receives the item returned by the previous one.
		item = CheckPropertySave(item, nameof(IMyTemplateParameter.Default), lhs, rhs, p => p.Default, info);
		item = CheckPropertySave(item, nameof(IMyTemplateParameter.Signature), lhs, rhs, p => p.Signature, info);
		// The item produced by this last check is the one returned, so any new check belongs
		// before the return.
		item = CheckPropertySave(item, nameof(IMyTemplateParameter.ParameteredElement), lhs, rhs, p => p.ParameteredElement, info);
		return item;
	}
}
