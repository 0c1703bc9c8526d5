/*
 * Holds one selectable template style's name, value and image path, all strings starting null.
 */
namespace BraveRel.Model
{
    public class TemplateStyleSelect
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string ImagPath { get; set; }
    }
}
