// Stand-in for Word (Microsoft.Office.Interop.Word), the host program, which isn't on these
// machines. A document is made from plain text: form feeds ('\f', Word's section break) separate
// its sections, line breaks its paragraphs; every count is computed from the text.
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections.Generic;

    public class Application
    {
        public Document ActiveDocument { get; set; }
    }

    public class Document
    {
        public Sections Sections { get; } = new Sections();

        public Document(string text)
        {
            foreach (string part in text.Split('\f'))
            {
                Sections.Add(new Section { Index = Sections.Count + 1, Range = new Range(part) });
            }
        }
    }

    public class Sections : List<Section>
    {
        /// <summary>
        /// 1-based, as in Word; a section that the document lacks throws.
        /// </summary>
        public new Section this[int index]
        {
            get { return base[index - 1]; }
        }
    }

    public class Section
    {
        public int Index { get; set; }
        public Range Range { get; set; }
    }

    public class Range
    {
        public Range(string text)
        {
            Text = text;
        }

        public string Text { get; }
        public List<char> Characters => new List<char>(Text);
        public List<string> Words => new List<string>(Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        public List<string> Paragraphs => new List<string>(Text.TrimEnd('\n').Split('\n'));
        public Notes<Footnote> Footnotes { get; } = new Notes<Footnote>();
        public Notes<Endnote> Endnotes { get; } = new Notes<Endnote>();

        /// <summary>
        /// Non-generic, as in Word; plain text holds no fields.
        /// </summary>
        public System.Collections.ArrayList Fields { get; } = new System.Collections.ArrayList();
    }

    /// <summary>
    /// A footnote or endnote, with a range of its own outside the main text.
    /// </summary>
    public class Note
    {
        public Range Range { get; set; }
    }

    public class Footnote : Note
    {
    }

    public class Endnote : Note
    {
    }

    /// <summary>
    /// A field, such as a page number; its result is the text that it shows.
    /// </summary>
    public class Field
    {
        public Range Result { get; set; }
    }

    public class Notes<T> : List<T> where T : Note, new()
    {
        public T Add(string text)
        {
            T note = new T { Range = new Range(text) };
            Add(note);
            return note;
        }
    }
}
