/*
 * Views one tagged value of a UML element by its tag name and identifier and holds no value of its
 * own. Value and Documentation look up the tag on the owner each time they are read, and Value
 * writes through the owner's update method. Stereotype is found by matching the qualified name
 * taken from the tag name against the owner's unordered owned stereotypes, and Tag is the
 * stereotype property with that same name. Two instances are equal when they have the same owner
 * and the same identifier, whatever their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2;

namespace MelteBex.WeltaTro.Facade.MyUml.ProfilesApplication
{
    internal class TaggedValue : ITaggedValue
    {
	    private MyUmlElement TaggedValueOwner { get; set; }
	    private readonly string _tagName;
	    private readonly string _tagIdentifier;
	    
	    public TaggedValue(MyUmlElement taggedValueOwner, string tagName, string tagIdentifier)
	    {
		    TaggedValueOwner = taggedValueOwner;
		    _tagName = tagName;
		    _tagIdentifier = tagIdentifier;
	    }

	    public string Id => _tagIdentifier;
	    public string Name => _tagName;

	    public string Value
	    {
		    // Looks the tag up again on every read, so the owner's current tag is returned.
		    get => TaggedValueOwner.GetTagByIdentifier(_tagName, _tagIdentifier).Value;
		    set => TaggedValueOwner.UpdateTagByIdentifier(_tagName, _tagIdentifier, value);
	    }

	    public string Documentation
	    {
		    get
		    {
			    var tag = TaggedValueOwner.GetTagByIdentifier(_tagName, _tagIdentifier);
			    // Only the extended tag type carries notes; any other tag yields an empty string
			    // and not null.
			    if (tag is IntermediateTagExt ext) return ext.Notes;
			    return "";
		    }
	    }

	    /// <summary>
	    /// Null when no stereotype matches; otherwise the stereotype is cast to IMyStereotypeExt,
	    /// and the first property whose name equals Name under ordinal, case-sensitive comparison
	    /// is returned, or null.
	    /// </summary>
	    public DataModels.MyUml.Uml2.Classes.IMyProperty Tag => Stereotype != null ? ((IMyStereotypeExt)Stereotype).GetTagByName(Name, StringComparison.Ordinal).FirstOrDefault() : null;

        public IMyStereotype Stereotype
        {
            get
            {
	            // Keeps the part of the name that the regex matches and trims leading dots from
	            // it; an empty result means no stereotype is looked up.
	            var stereotypeQualifiedName = IntermediateTag.ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(Name).Value.TrimStart('.');
                if(!String.IsNullOrEmpty(stereotypeQualifiedName))
	                return TaggedValueOwner.OwnedElementsUnordered
		                .OfType<IMyStereotype>()
		                .FirstOrDefault(stereotype => stereotype.QualifiedName == stereotypeQualifiedName);
                return null;
            }
        }
	    
	    public override bool Equals(object obj)
	    {
		    if (!(obj is TaggedValue other)) return false;
		    if (_tagIdentifier != other._tagIdentifier) return false;
		    // The owner is compared with MyUmlElement's == operator, and the tag name takes no
		    // part in equality.
		    if (TaggedValueOwner != other.TaggedValueOwner) return false;
		    return true;
	    }

	    public override int GetHashCode()
	    {
		    var hashCode = -529680686;
		    // Hashes the same two fields that Equals compares, so equal instances get equal hash
		    // codes.
		    hashCode = hashCode * -1521134295 + EqualityComparer<MyUmlElement>.Default.GetHashCode(TaggedValueOwner);
		    hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_tagIdentifier);
		    return hashCode;
	    }

	    public static bool operator == (TaggedValue value1, TaggedValue value2)
	    {
		    // The default comparer returns true for two nulls and false for one null, and
		    // otherwise calls the Equals override.
		    return EqualityComparer<TaggedValue>.Default.Equals(value1, value2);
	    }

	    public static bool operator != (TaggedValue value1, TaggedValue value2)
	    {
		    return !(value1 == value2);
	    }
    }
}
