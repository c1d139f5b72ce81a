/*
 * Parses shape-script text into a tree of private element nodes, then turns that tree into a
 * CodeDom.ShapeScript. Read hands the text to a ShapeScriptReader, which strips comments and
 * splits the text into tokens. A recursive-descent parser built from ShapeScriptElement subclasses
 * then walks those tokens, and each subclass's Read consumes its own grammar rule. Compile walks
 * the resulting tree and builds CodeDom objects, caching the result after the first success. Read
 * and compile failures are collected as ErrorEntry items in the shared ErrorList instead of being
 * thrown to the caller.
 */
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using MelteBex.Components.EAShapeScript2Svg.CodeDom;
using MelteBex.Components.EAShapeScript2Svg.Exceptions;

namespace MelteBex.Components.EAShapeScript2Svg
{
	/// <summary>
	/// Call Read first: Compile works on whatever tree the last Read left in _shapeScript.
	/// </summary>
	public class EaShapeScript
	{
		/// <summary>
		/// Holds the result of the first successful Compile; it stays null while compiling fails,
		/// so a later call tries again.
		/// </summary>
		private CodeDom.ShapeScript _compiledShapeScript;
		private readonly ShapeScript _shapeScript = new();

		/// <summary>
		/// Read errors and Compile errors both land here, tagged by Origin, and the list is never
		/// cleared by this class.
		/// </summary>
		public List<ErrorEntry> ErrorList = new();

		/// <summary>
		/// These are static, so every instance and every nested element class logs through the
		/// factory passed to the most recent constructor.
		/// </summary>
		internal static ILogger Logger;
		internal static ILoggerFactory LoggerFactory;


		/// <summary>
		/// Overwrites the static Logger and LoggerFactory each time an instance is created.
		/// </summary>
		public EaShapeScript(ILoggerFactory loggerFactory)
		{
			Logger = loggerFactory.CreateLogger<EaShapeScript>();
			LoggerFactory = loggerFactory;
		}

		/// <summary>
		/// Returns true only if at least one shape was parsed without a read exception; failures
		/// are recorded in ErrorList rather than thrown.
		/// </summary>
		public bool Read(string script)
		{
			return _shapeScript.Read(script, ErrorList);
		}

		/// <summary>
		/// Returns the cached result, or null after a failed attempt, with the exception logged and
		/// added to ErrorList as a Compile entry.
		/// </summary>
		internal CodeDom.ShapeScript Compile()
		{
			if (_compiledShapeScript == null)
			{
				try
				{
					// The root has no owning shape, so null is passed.
					_compiledShapeScript = _shapeScript.Compile(null) as CodeDom.ShapeScript;
				}
				catch (Exception e)
				{
					Logger.LogError(e, e.Message);
					ErrorList.Add(new()
					{
						Origin = ErrorEntry.Origins.Compile,
						Exception = e
					});
				}
			}

			return _compiledShapeScript;
		}

		/// <summary>
		/// Renders the parsed element tree, one element per line, for diagnostics.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			AppendElement(sb, _shapeScript);
			return sb.ToString();
		}

		/// <summary>
		/// Prints the element at the given tab depth, then its children one level deeper; a
		/// childless element ends its line after itself, so a shape with two children prints as
		/// "Shape (2)" followed by two tab-indented lines.
		/// </summary>
		private static void AppendElement(StringBuilder sb, ShapeScriptElement element, int indent = 0)
		{
			sb.Append(new string('\t', indent));
			sb.Append(element);
			if (element.Elements.Count > 0)
			{
				sb.AppendLine("");
			}

			foreach (var subElement in element.Elements)
			{
				AppendElement(sb, subElement, indent + 1);
			}

			if (element.Elements.Count == 0)
			{
				sb.AppendLine("");
			}
		}


		/// <summary>
		/// Records where a failure happened and the exception behind it.
		/// </summary>
		public class ErrorEntry
		{
			public Origins Origin;
			public Exception Exception;

			public enum Origins
			{
				Read,
				Compile
			}
		}


		/// <summary>
		/// Base node of the parse tree; each subclass parses one grammar rule from the reader and
		/// later compiles itself or is read by its parent's Compile.
		/// </summary>
		private abstract class ShapeScriptElement
		{
			/// <summary>
			/// Holds the token text for leaf nodes such as keywords, identifiers and values; null
			/// for structural nodes.
			/// </summary>
			public string Value { get; protected set; }

			/// <summary>
			/// Child nodes in the order they were parsed.
			/// </summary>
			public List<ShapeScriptElement> Elements { get; }

			protected ShapeScriptElement()
			{
				Value = null;
				Elements = new();
			}

			public override string ToString()
			{
				return $"{GetType().Name}{(Value != null ? " " + Value : "")} ({Elements.Count})";
			}


			/// <summary>
			/// Returns false when the input does not start this rule, letting the caller try
			/// another one; throws a ShapeScriptReadException once the input is committed and then
			/// breaks the rule.
			/// </summary>
			protected abstract bool Read(ShapeScriptReader reader);

			/// <summary>
			/// owningShape is the CodeDom.Shape that compiled instructions belong to; shapes
			/// compile with null because they build their own.
			/// </summary>
			public abstract CodeElement Compile(CodeDom.Shape owningShape);


			/// <summary>
			/// Attempts one child rule and keeps it only if it succeeds; the reader holds a single
			/// saved state, so each StoreState replaces the previous one.
			/// </summary>
			protected bool ReadTry<T>(ShapeScriptReader reader)
				where T : ShapeScriptElement, new()
			{
				reader.StoreState();
				var element = new T();
				var elementRead = element.Read(reader);
				if (!elementRead)
				{
					// Rewinds the reader to the saved state so the caller can try an alternative
					// on the same tokens.
					reader.RetrieveState();
					return false;
				}

				Elements.Add(element);
				return true;
			}

			/// <summary>
			/// Used where the grammar requires the child; the exception names the expected element
			/// type and the token found, or "[eof]" at the end.
			/// </summary>
			protected void ReadForce<T>(ShapeScriptReader reader)
				where T : ShapeScriptElement, new()
			{
				var elementRead = ReadTry<T>(reader);
				if (!elementRead)
				{
					reader.GetRowCol(out var row, out var col);
					var exception = new ShapeScriptReadException(row, col, reader.Peek() ?? "[eof]", typeof(T).Name);
					Logger.LogError(exception, exception.Message);
					throw exception;
				}
			}

			/// <summary>
			/// Matches a keyword or symbol case-insensitively against the next token and consumes
			/// it only on a match; at end of input Peek returns null and nothing matches.
			/// </summary>
			protected static bool ReadTry(String what, ShapeScriptReader reader)
			{
				if (!what.Equals(reader.Peek(), StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}

				reader.Read();
				return true;
			}

			/// <summary>
			/// Same as ReadTry, but a mismatch throws with the expected text and the found token.
			/// </summary>
			protected static void ReadForce(String what, ShapeScriptReader reader)
			{
				var wordRead = ReadTry(what, reader);
				if (!wordRead)
				{
					reader.GetRowCol(out var row, out var col);
					var exception = new ShapeScriptReadException(row, col, reader.Peek() ?? "[eof]", what);
					Logger.LogError(exception, exception.Message);
					throw exception;
				}
			}
		}


		#region Characters and their meaning

		// {                                               - Block begins
		// }                                               - Block ends
		//   =                                             - assignment
		//   ;                                             - separator (at end of instruction or when assigning)
		// (                                               - Method or function call begins a parameter list
		// )                                               - Method or function call ends a parameter list
		//   ,                                             - separator in method lists
		// if                                              - conditional execution
		// 		(...)                                       - query expression
		// 		{ ... }                                     - if-branch / then-branch
		// 		else {... or } else if (...) {... } else    - else-branch 

		#endregion

		private class ShapeScriptReader
		{
			/// <summary>
			/// Whitespace separates tokens but never forms one.
			/// </summary>
			private static readonly char[] _whitespaces = [' ', '\t', '\r', '\n'];
			/// <summary>
			/// Each of these characters is always a one-character token, even without surrounding
			/// spaces, so "f(1,2);" splits into f ( 1 , 2 ) ;.
			/// </summary>
			private static readonly char[] _specialChars = ['{', '}', '(', ')', ';', ',', '='];
			/// <summary>
			/// A plain word ends at the first whitespace or special character.
			/// </summary>
			private static readonly char[] _delimiters = _whitespaces.Union(_specialChars).ToArray();

			private static readonly Regex _commentCStyle = new Regex(@"(?<!//.*)/\*(.|\n)*?\*/", RegexOptions.Compiled);
			/// <summary>
			/// Removes a line comment up to, but not including, its newline, so line numbering is
			/// kept.
			/// </summary>
			private static readonly Regex _comment = new Regex(@"//.*(?=\n|$)", RegexOptions.Compiled);

			/// <summary>
			/// Start of the current or next token; Peek advances it past whitespace to the token
			/// start.
			/// </summary>
			private int _pos;
			/// <summary>
			/// End of the token cached by Peek, exclusive; Read moves _pos here.
			/// </summary>
			private int _nextPos;
			/// <summary>
			/// Token cached by Peek and not yet consumed; null means the next token is not yet
			/// scanned.
			/// </summary>
			private string _currentWord;

			public string ScriptText { get; }

			public ShapeScriptReader(string script)
			{
				// All positions, row and column reports and the debug output refer to this cleaned
				// text, not the caller's original.
				ScriptText = Cleanup(script);
				_pos = 0;
				_nextPos = 0;
				_currentWord = null;
				_posStored = 0;
				_nextPosStored = 0;
				_currentWordStored = null;
			}

			private static string Cleanup(string script)
			{
				// #xA; -> newline (mime language: encoding for text/... and its subtypes reduces each CRLF sequence and any remaining CR to LF. )
				var scriptNormalizedNewline = script.Replace("\r\n", "\n").Replace("\r", "\n").Replace("&#xA;", "\n");
				// Each block comment is replaced by as many newlines as it spans, so later row
				// numbers still match the source lines.
				var c_Comments = _commentCStyle.Replace(
					scriptNormalizedNewline,
					m => new string('\n', m.Value.Count(c => c == '\n')));

				return _comment.Replace(c_Comments, "");
			}


			#region Backtrack

			/// <summary>
			/// Single saved slot used by ShapeScriptElement.ReadTry for backtracking.
			/// </summary>
			private int _posStored;
			private int _nextPosStored;
			private string _currentWordStored;


			public void StoreState()
			{
				_posStored = _pos;
				_nextPosStored = _nextPos;
				_currentWordStored = _currentWord;
			}

			public void RetrieveState()
			{
				_pos = _posStored;
				_nextPos = _nextPosStored;
				_currentWord = _currentWordStored;
			}

			#endregion


			/// <summary>
			/// Consumes the token, scanning it first if Peek has not cached it, and returns null at
			/// the end of input.
			/// </summary>
			public string Read()
			{
				if (_currentWord == null)
				{
					_currentWord = GetNextWord();
				}

				var readWord = _currentWord;
				_currentWord = null;
				_pos = _nextPos;
				return readWord;
			}

			/// <summary>
			/// Returns the next token without consuming it; repeated calls return the cached word
			/// and do not rescan.
			/// </summary>
			public string Peek()
			{
				return _currentWord ?? (_currentWord = GetNextWord());
			}


			/// <summary>
			/// Finds the first newline after _pos; for "ab\ncd\n" with _pos 4 the newlines are at 2
			/// and 5, so row is 2 and col is 4 - 2 = 2.
			/// </summary>
			public void GetRowCol(out int row, out int col)
			{
				row = 0;
				col = 0;

				var lineEndsIndexes = GetIndexes('\n');
				for (var l = 0; l < lineEndsIndexes.Count; l++)
				{
					if (_pos - lineEndsIndexes[l] < 0)
					{
						row = l + 1;
						col = l == 0 ? _pos : _pos - lineEndsIndexes[l - 1];
						return;
					}
				}
			}

			/// <summary>
			/// Scans one token from _pos and records its end in _nextPos without consuming it;
			/// returns null when only whitespace remains.
			/// </summary>
			private string GetNextWord()
			{
				string word = null;
				// Before the whitespace skip, _nextPos starts at _pos, so at the end of input Read
				// leaves the position at the end of the text.
				_nextPos = _pos;

				SkipWhitespaces();

				if (_pos < ScriptText.Length)
				{
					// A special character is a whole token by itself.
					if (_specialChars.Contains(ScriptText[_pos]))
					{
						_nextPos = _pos + 1;
					}
					else if (ScriptText[_pos] == '"')
					{
						// A quoted string runs to the matching closing quote, includes both
						// quotes, and may contain spaces and delimiters.
						_nextPos = ScriptText.IndexOf('"', _pos + 1) + 1;
					}
					else if (ScriptText[_pos] == '\'')
					{
						_nextPos = ScriptText.IndexOf('\'', _pos + 1) + 1;
					}
					else
					{
						// For "shape main" at position 0 this finds the space at 5, giving the
						// token "shape".
						_nextPos = ScriptText.IndexOfAny(_delimiters, _pos + 1);
					}

					// unterminated quote or last word without delimiter reaches the end of the script
					if (_nextPos <= _pos)
					{
						_nextPos = ScriptText.Length;
					}

					word = ScriptText.Substring(_pos, _nextPos - _pos);
				}

				return word;
			}

			private void SkipWhitespaces()
			{
				while (_pos < ScriptText.Length && _whitespaces.Contains(ScriptText[_pos]))
				{
					_pos++;
				}
			}

			/// <summary>
			/// Collects the position of every occurrence of the character, in ascending order, for
			/// GetRowCol.
			/// </summary>
			private List<int> GetIndexes(char delimiter)
			{
				var indexes = new List<int>();
				var match = ScriptText.IndexOf(delimiter);
				while (match > -1)
				{
					indexes.Add(match);
					match = ScriptText.IndexOf(delimiter, match + 1);
				}

				return indexes;
			}

			/// <summary>
			/// Shows positions, the cached word and up to 40 upcoming characters, with newlines
			/// shown as '|', for debug logging.
			/// </summary>
			public override string ToString()
			{
				return
					$"Pos:{_pos}, NextPos:{_nextPos}, CurrentWord:{_currentWord}, Buffer:{ScriptText.Substring(_pos, Math.Min(40, ScriptText.Length - _pos)).Replace("\n", "|")}";
			}
		}


		/// <summary>
		/// Root node: a sequence of top-level shapes read from the whole script.
		/// </summary>
		private class ShapeScript : ShapeScriptElement
		{
			private List<ErrorEntry> _errorList;

			/// <summary>
			/// Keeps the caller's list so read failures are reported there instead of escaping
			/// Read.
			/// </summary>
			public bool Read(string script, List<ErrorEntry> errorList)
			{
				_errorList = errorList;
				var reader = new ShapeScriptReader(script);
				return Read(reader);
			}

			/// <summary>
			/// Reads shapes until the next tokens no longer start a shape declaration.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				try
				{
					bool readSuccessful = false;
					// Each successful pass appends one Shape child, and any token that does not
					// start a shape ends the loop.
					while (ReadTry<Shape>(reader))
					{
						readSuccessful = true;
					}

					return readSuccessful;
				}
				catch (ShapeScriptReadException e)
				{
					// A grammar violation: the exception already carries row, column and the
					// token, so it is stored as-is.
					Logger.LogDebug("Reader state: " + reader.ToString());
					Logger.LogDebug("Script length: {0}, text: \n{1}", reader.ScriptText.Length, reader.ScriptText);
					_errorList.Add(new()
					{
						Origin = ErrorEntry.Origins.Read,
						Exception = e
					});
				}
				catch (Exception e)
				{
					// Any other exception is wrapped in a ShapeScriptReadException carrying the
					// current position and token.
					reader.GetRowCol(out var row, out var col);
					Logger.LogError(e, "Position in script: {0},{1}", row, col);
					Logger.LogDebug("Reader state: " + reader.ToString());
					Logger.LogDebug("Script length: {0}, text: \n{1}", reader.ScriptText.Length, reader.ScriptText);
					_errorList.Add(new()
					{
						Origin = ErrorEntry.Origins.Read,
						Exception = new ShapeScriptReadException(row, col, reader.Peek() ?? "[eof]", e)
					});
				}

				// Reached only after an exception, so an error always yields false even if earlier
				// shapes were read.
				return false;
			}


			/// <summary>
			/// Compiles each top-level shape independently and registers it under its declared
			/// name.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				var shapeScript = new CodeDom.ShapeScript(LoggerFactory);
				foreach (var shape in Elements.OfType<Shape>())
				{
					var compiledShape = (CodeDom.Shape)shape.Compile(null);
					shapeScript.Shapes.Add(compiledShape.Name, compiledShape);
				}

				return shapeScript;
			}
		}


		/// <summary>
		/// A declaration such as shape main followed by a braced body.
		/// </summary>
		private class Shape : ShapeScriptElement
		{
			protected override bool Read(ShapeScriptReader reader)
			{
				// Without a type keyword this is not a shape, so the caller may try something
				// else.
				var declarationRead = ReadTry<ShapeDeclaration>(reader);
				if (!declarationRead)
				{
					return false;
				}

				// Once the declaration has matched, a missing or broken body is an error.
				ReadForce<ShapeBody>(reader);
				return true;
			}

			/// <summary>
			/// Builds the CodeDom.Shape from the child nodes directly, because the declaration,
			/// body and attribute nodes do not compile themselves.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				// extract shape type and name from declaration
				var shapeType = Elements.OfType<ShapeDeclaration>().Single().Elements.OfType<ShapeType>().Single().Value;
				var shapeName = Elements.OfType<ShapeDeclaration>().Single().Elements.OfType<ShapeName>().Single().Elements
					.OfType<StringLiteral>().Single().Value;
				var shapeObject = new CodeDom.Shape(LoggerFactory, shapeName, shapeType);

				var shapeBodyElements = Elements.OfType<ShapeBody>().Single().Elements;
				// Attributes are set before any sub-shape or instruction is compiled, and each
				// value arrives as a ParameterList.
				var initAssignmentList = shapeBodyElements.OfType<InitialisationAttributeAssignment>();
				foreach (var attributeAssignment in initAssignmentList)
				{
					var key = attributeAssignment.Elements.OfType<StringLiteral>().Single().Value;
					var value = attributeAssignment.Elements.OfType<AttributeValue>().Single().Compile(shapeObject) as CodeDom.ParameterList;
					shapeObject.SetShapeAttribute(key, value);
				}

				// Shapes that sit directly in the body are added first; shapes wrapped in drawing
				// statements are added while the instructions below are compiled.
				var nestedShapes = shapeBodyElements.OfType<Shape>();
				foreach (var shape in nestedShapes)
				{
					var subShape = (CodeDom.Shape)shape.Compile(null);
					shapeObject.AddSubShape(subShape);
				}


				// DrawingStatement returns null for nested shapes, and OfType drops those nulls;
				// ToList runs the compilation, including those AddSubShape calls, right away.
				var drawingStatements = shapeBodyElements.OfType<DrawingStatement>();
				var drawingInstructions = drawingStatements.Select(s => s.Compile(shapeObject))
					.OfType<Instruction>()
					.ToList();
				shapeObject.Instructions = new(LoggerFactory, drawingInstructions);

				return shapeObject;
			}
		}

		/// <summary>
		/// Type keyword followed by the shape name.
		/// </summary>
		private class ShapeDeclaration : ShapeScriptElement
		{
			protected override bool Read(ShapeScriptReader reader)
			{
				var typeRead = ReadTry<ShapeType>(reader);
				if (!typeRead)
				{
					return false;
				}

				ReadForce<ShapeName>(reader);
				return true;
			}

			/// <summary>
			/// Shape.Compile reads this node's children directly instead of calling this.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}

		private class ShapeType : ShapeScriptElement
		{
			/// <summary>
			/// Value is taken from the token before matching, so it keeps the script's own casing
			/// although the keyword match ignores case.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				Value = reader.Peek();
				return ReadTry("shape", reader) || ReadTry("decoration", reader) || ReadTry("label", reader) || ReadTry("text", reader);
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}

		private class ShapeName : ShapeScriptElement
		{
			/// <summary>
			/// The name must be an identifier token; quoted names do not match StringLiteral.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				return ReadTry<StringLiteral>(reader);
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}

		private class ShapeBody : ShapeScriptElement
		{
			/// <summary>
			/// Sections must come in this order: assignments, then statements, then shapes; an
			/// assignment after a statement is not read here.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST be '{'
				ReadForce("{", reader);

				// CAN be 0-n initialisationAttribute assignments
				while (ReadTry<InitialisationAttributeAssignment>(reader)) { } // { } don't do anything

				// CAN be 0-n drawing statements
				while (ReadTry<DrawingStatement>(reader)) { }

				// CAN be 0-n shapes (bulk drawings)
				while (ReadTry<Shape>(reader)) { }

				// At the end of input the missing "}" is only logged as a warning with row and
				// column -1, and the body still counts as read.
				if (reader.Peek() != null)
				{
					// MUST be closed again
					ReadForce("}", reader);
				}
				else
				{
					var exception = new ShapeScriptReadException(-1, -1, "[eof]", "}");
					Logger.LogWarning(exception, exception.Message);
				}

				return true;
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}


		private class InitialisationAttributeAssignment : ShapeScriptElement
		{
			/// <summary>
			/// Fails softly until "=" is seen, so an identifier followed by "(" is left for Method
			/// to read; after "=", value and ";" are required.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST start with Name
				if (!ReadTry<StringLiteral>(reader)) return false;
				// MUST continue with '='
				if (!ReadTry("=", reader)) return false;
				// MUST have value               
				ReadForce<AttributeValue>(reader);
				// MUST end with ';'
				ReadForce(";", reader);

				return true;
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}

		private class AttributeValue : ShapeScriptElement
		{
			/// <summary>
			/// Either one value, as in x = 5;, or a parenthesised list, as in x = (1,2);.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// try to read a value, return if successful
				if (ReadTry<Value>(reader)) return true;

				// MUST start with '('
				ReadForce("(", reader);
				// MUST have a parameter list
				ReadForce<ParameterList>(reader);
				// MUST end with ')'
				ReadForce(")", reader);

				return true;
			}

			/// <summary>
			/// A single value is wrapped in a one-item ParameterList, so x = 5; yields a list
			/// holding the string "5".
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				if (!(Elements[0] is Value))
				{
					return Elements.OfType<ParameterList>().Single().Compile(owningShape);
				}

				return new CodeDom.ParameterList(LoggerFactory, new List<object> { Elements[0].Value });
			}
		}

		private class DrawingStatement : ShapeScriptElement
		{
			/// <summary>
			/// if is tried first: Method would also accept "if(" as a call and then throw at the
			/// "{" where it expects ";".
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				return ReadTry<IfElseSection>(reader) || ReadTry<Return>(reader) || ReadTry<Method>(reader) || ReadTry<Shape>(reader);
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				// Holds exactly one child, the alternative that matched in Read.
				var element = Elements.Single();
				if (element is Shape)
				{
					var shape = (CodeDom.Shape)element.Compile(null);
					owningShape.AddSubShape(shape);
					return null;
				}
				else
				{
					return element.Compile(owningShape);
				}
			}
		}

		private class Return : ShapeScriptElement
		{
			/// <summary>
			/// The keyword matches case-insensitively and must be followed by ";".
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST start with "Return"
				if (!ReadTry("Return", reader)) return false;
				// MUST end with ';'
				ReadForce(";", reader);

				return true;
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				return new CodeDom.Return(LoggerFactory);
			}
		}


		private class IfElseSection : ShapeScriptElement
		{
			/// <summary>
			/// After the "if" keyword every part but the else branch is required, so a malformed
			/// condition throws rather than backtracking.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST start with "if"
				if (!ReadTry("if", reader)) return false;
				// MUST have "(query)"
				ReadForce("(", reader);
				ReadForce<QueryExpression>(reader);
				ReadForce(")", reader);
				// MUST have TrueSection
				ReadForce<TrueSection>(reader);
				// CAN have ElseSection
				ReadTry<ElseSection>(reader);

				return true;
			}

			/// <summary>
			/// ElseSection is optional, so ElseSection stays null when there is no else.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				var ifElseSection = new CodeDom.IfElseSection(LoggerFactory);
				ifElseSection.QueryExpression = Elements.OfType<QueryExpression>().Single().Compile(owningShape) as CodeDom.QueryExpression;
				ifElseSection.TrueSection = Elements.OfType<TrueSection>().Single().Compile(owningShape) as CodeDom.InstructionList;
				ifElseSection.ElseSection = (Elements.OfType<ElseSection>().SingleOrDefault()?.Compile(owningShape)) as CodeDom.InstructionList;
				return ifElseSection;
			}
		}

		private class QueryExpression : ShapeScriptElement
		{
			/// <summary>
			/// A call such as name(...) used as a condition or as a parameter; the parameter list
			/// may be empty.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST start with query name / function name / ... 
				if (!ReadTry<StringLiteral>(reader)) return false;
				// MUST have param list '('
				ReadForce("(", reader);
				// CAN have param list
				ReadTry<ParameterList>(reader);
				// MUST end with ')'
				ReadForce(")", reader);

				return true;
			}

			/// <summary>
			/// Passes the name and the compiled parameters, or null when there are none, to
			/// CodeDom.CodeElement.Create.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				var name = Elements.OfType<StringLiteral>().Single().Value;
				var paramList = Elements.OfType<ParameterList>().SingleOrDefault();
				return new CodeDom.CodeElement(LoggerFactory).Create(name, paramList?.Compile(owningShape) as CodeDom.ParameterList);
			}
		}

		private class TrueSection : ShapeScriptElement
		{
			/// <summary>
			/// Either a braced block of zero or more statements or exactly one statement without
			/// braces.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// CAN start with block begin '{'
				if (ReadTry("{", reader))
				{
					// CAN have 0-n statements
					while (ReadTry<DrawingStatement>(reader)) { }
					// MUST end with '}'
					ReadForce("}", reader);
					return true;
				}
				// CAN have one statement
				else
				{
					ReadForce<DrawingStatement>(reader);
					return true;
				}
			}

			/// <summary>
			/// Nested shapes compile to null and are dropped here after being added to owningShape.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				var statements = Elements.OfType<DrawingStatement>();
				var instructions = statements.Select(s => s.Compile(owningShape)).OfType<CodeDom.Instruction>().ToList();
				return new CodeDom.InstructionList(LoggerFactory, instructions);
			}
		}

		private class ElseSection : ShapeScriptElement
		{
			/// <summary>
			/// After "else" comes a braced block, a single statement (which also covers "else if"),
			/// or a required IfElseSection.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST start with "else"
				if (!ReadTry("else", reader)) return false;
				// CAN continue with block begin '{'
				if (ReadTry("{", reader))
				{
					// CAN have 0-n statements   
					while (ReadTry<DrawingStatement>(reader)) { }
					// MUST end with '}'
					ReadForce("}", reader);
					return true;
				}
				// CAN have one statement
				if (ReadTry<DrawingStatement>(reader)) return true;
				// CAN be an if-else section
				ReadForce<IfElseSection>(reader);

				return true;
			}

			/// <summary>
			/// Either form compiles to an InstructionList, so IfElseSection.ElseSection always
			/// receives the same type.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				List<CodeDom.Instruction> elseInstructions;
				var ifElseStatement = Elements.OfType<IfElseSection>().SingleOrDefault();
				if (ifElseStatement != null)
				{
					elseInstructions = new() { (Instruction)ifElseStatement.Compile(owningShape) };
				}
				else
				{
					var statements = Elements.OfType<DrawingStatement>();
					elseInstructions = statements.Select(s => s.Compile(owningShape)).OfType<CodeDom.Instruction>().ToList();
				}

				return new CodeDom.InstructionList(LoggerFactory, elseInstructions);
			}
		}

		private class Method : ShapeScriptElement
		{
			/// <summary>
			/// Name and "(" are soft checks so other statement forms can still match; after "(" the
			/// closing ")" and ";" are required.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST start with query name / function name / ... 
				if (!ReadTry<StringLiteral>(reader)) return false;
				// MUST have param list '('
				if (!ReadTry("(", reader)) return false;
				// CAN have param list
				ReadTry<ParameterList>(reader);
				// MUST end with ')'
				ReadForce(")", reader);
				// MUST end with ';'
				ReadForce(";", reader);

				return true;
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				var name = Elements.OfType<StringLiteral>().Single().Value;
				var paramList = Elements.OfType<ParameterList>().SingleOrDefault();
				return new CodeDom.CodeElement(LoggerFactory).Create(name, paramList?.Compile(owningShape) as CodeDom.ParameterList);
			}
		}


		private class ParameterList : ShapeScriptElement
		{
			/// <summary>
			/// Items are values or query calls separated by commas; a trailing comma makes the next
			/// item required.
			/// </summary>
			protected override bool Read(ShapeScriptReader reader)
			{
				// MUST have at least one value or query
				if (!ReadTry<Value>(reader) && !ReadTry<QueryExpression>(reader)) return false;

				while (true)
				{
					// CAN have a separator
					if (!ReadTry(",", reader)) break;
					// CAN have 1-n further values and queries
					if (!ReadTry<Value>(reader)) ReadForce<QueryExpression>(reader);
				}

				return true;
			}

			/// <summary>
			/// Keeps item order: values become their stripped text and queries become compiled
			/// CodeElements, so 1,"a",q(2) gives "1", "a" and the compiled q call.
			/// </summary>
			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				return new CodeDom.ParameterList(LoggerFactory, Elements.Select(e => e is QueryExpression ? (object)e.Compile(owningShape) : e.Value).ToList());
			}
		}

		private class Value : ShapeScriptElement
		{
			/// <summary>
			/// Accepts a signed integer, a single- or double-quoted string, or true/false in any
			/// case; the whole token must match.
			/// </summary>
			private static readonly Regex _parameterValue = new Regex(@"^([+-]?[0-9]+|"".*?""|'.*?'|true|false)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

			protected override bool Read(ShapeScriptReader reader)
			{
				// Peek returns a quoted string as one token with its quotes and inner spaces,
				// which the regex needs to see.
				var text = reader.Peek();
				if (string.IsNullOrWhiteSpace(text) || !_parameterValue.IsMatch(text)) return false;

				// Quotes are removed from both ends, so "abc" is stored as abc.
				Value = reader.Read().Trim('\"').Trim('\'');
				return true;
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}


		private class StringLiteral : ShapeScriptElement
		{
			/// <summary>
			/// An identifier: a letter or underscore followed by letters, digits or underscores.
			/// </summary>
			private static readonly Regex _variableName = new Regex(@"^[a-zA-Z_][a-zA-Z0-9_]*$", RegexOptions.Compiled);

			protected override bool Read(ShapeScriptReader reader)
			{
				// Keywords such as if and else also match, so callers try those rules before
				// reading a name.
				var text = reader.Peek();
				if (string.IsNullOrWhiteSpace(text) || !_variableName.IsMatch(text)) return false;

				Value = reader.Read().Trim('"');
				return true;
			}

			public override CodeElement Compile(CodeDom.Shape owningShape)
			{
				throw new NotImplementedException("This method was not intended to be used");
			}
		}
	}
}
