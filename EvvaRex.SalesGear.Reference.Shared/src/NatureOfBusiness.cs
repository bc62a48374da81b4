/*
 * Reference item keyed by string id, with a settable description and code; its text form is the
 * description, which stays null until set.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    using EvvaRex.SalesGear.Core;

    [CollectionAttribute(typeof(NatureOfBusinessList))]
    public class NatureOfBusiness : XmlReferenceObject<string>
    {
        public string Description { get; set; }
        public string Code { get; set; }

        public NatureOfBusiness(string refId)
            : base(refId)
        {
        }

        public override string ToString()
        {
            return this.Description;
        }
    }
}
