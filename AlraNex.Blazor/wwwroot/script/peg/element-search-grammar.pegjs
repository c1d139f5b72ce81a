// Filter query grammar of the impacted elements/diagrams search box (PegJS 0.10).
// Parse result: an ImpactedElementsQuery { filter, sort, displayFlags }, whose filter is a tree of
// { expression: AND|OR|NOT|IGNORE|FILTER_PROPERTY_VALUE, terms, leafTerms } (AND/OR are binary).
// FilterService adds the saved filter names to changeTypes and to changeTypeNoSpace (keep the layout).
{
	let changeTypes = ['New', 'Modified', 'Removed', 'Moved', 'ChildModified', 'Unmodified', 'Conflicted', 'NotConflicted', 'Reviewed', 'NewA', 'NewB', 'ModifiedA', 'ModifiedB', 'ModifiedBoth', 'RemovedA', 'RemovedB', 'MovedA', 'MovedB'];

	function node(expression, terms, leafTerms) {
		return { expression: expression, terms: terms || [], leafTerms: leafTerms || [] };
	}

	function property(name, value) {
		return node('FILTER_PROPERTY_VALUE', [], [name, value]);
	}

	function fold(expression, first, rest) {
		return rest.reduce(function (left, right) { return node(expression, [left, right]); }, first);
	}

	function canonical(list, text) {
		return list.filter(function (item) { return item.toLowerCase() === text.toLowerCase(); })[0];
	}

	function changeType(text) {
		let name = canonical(changeTypes, text);
		if (!name) { error('Unknown filter #' + text); }
		return name === 'Reviewed' ? property('Reviewed', 'True') : property('ChangeType', name);
	}
}

start
	= _ filter:orExpression? _ flags:(f:flag _ { return f; })* {
		let only = flags.indexOf('OnlyMatchingChildElements') >= 0;
		return { filter: filter, sort: null, displayFlags: { hideGraphicalChanges: flags.indexOf('HideGraphicalChanges') >= 0, onlyMatchingChildElements: only, includeAllChildElements: !only } };
	}

flag
	= "$" f:("HideGraphicalChanges"i / "OnlyMatchingChildElements"i) !identChar { return canonical(['HideGraphicalChanges', 'OnlyMatchingChildElements'], f); }

orExpression
	= first:andExpression rest:(_ "OR"i !identChar _ t:andExpression { return t; })* { return fold('OR', first, rest); }

andExpression
	= first:unary rest:(_ ("AND"i !identChar _)? t:unary { return t; })* { return fold('AND', first, rest); }

unary
	= "NOT"i !identChar _ t:unary { return node('NOT', [t]); }
	/ "IGNORE"i !identChar _ t:unary { return node('IGNORE', [t]); }
	/ "(" _ e:orExpression _ ")" { return e; }
	/ "#" t:changeTypeNoSpace { return changeType(t); }
	/ name:propertyName _ v:value { return property(name, v); }
	/ !(keyword !identChar) w:word { return node('OR', [property('Name', w), property('UmlType', w)]); }

changeTypeNoSpace
	= t:("ModifiedBoth"i / "ModifiedA"i / "ModifiedB"i / "Modified"i / "NewA"i / "NewB"i / "New"i / "RemovedA"i / "RemovedB"i / "Removed"i / "MovedA"i / "MovedB"i / "Moved"i / "ChildModified"i / "Unmodified"i / "NotConflicted"i / "Conflicted"i / "Reviewed"i) !identChar { return t; }
	/ $identChar+

propertyName
	= p:("OnlyVisualModifications:"i / "ChangeType:"i / "UmlType:"i / "Name:"i / "Reviewed:"i / "Author:"i / "Alias:"i / "Stereotype:"i / "Guid:"i / "ChangeIn:"i / "Variant:"i / "Version:"i / "Status:"i / "DiagramType:"i) { return p.slice(0, -1); }

value
	= '"' chars:$([^"\\] / "\\" .)* '"' { return chars.replace(/\\(.)/g, '$1'); }
	/ word

keyword
	= "AND"i / "OR"i / "NOT"i / "IGNORE"i

word
	= $([^\x00-\x20()"#$] [^\x00-\x20()"]*)

identChar
	= [A-Za-z0-9_]

_
	= [ \t\r\n]*
