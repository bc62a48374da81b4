/*
 * Builds contact-point request XML for email addresses, phone numbers and postal addresses, passes
 * it to an external contact-point validator, and reports whether it passed. Each public Validate
 * fills one of two templates with string.Format, escaping caller text with SecurityElement.Escape
 * and picking lookup strings by the type's IValue index. Every path runs through CoreValidate.
 * CoreValidate runs the validator under a two-step waiting indicator, replaces the DOM with the
 * response and extracts a title-cased error message. The email and number overloads then copy any
 * contactString in the response back into the caller's ref argument.
 */
namespace EvvaRex.SalesGear.Interop.External
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using Domain.Party;
    using Domain.Party.Info;
    using EvvaRex.SalesGear.Core;

    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
    public class ContactValidation : IContactValidation
    {
        /// <summary>
        /// ContactType and ContactName are indexed in parallel by ContactNumberType.IValue, giving
        /// the party role type and the contactType element. For example, index 2 yields
        /// BUSINESS-FAX and FAX. An IValue outside 0 to 4 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] ContactType = new[] { "HOME-TELEPHONE NO", "BUSINESS-TELEPHONE NO", "BUSINESS-FAX", "HOME-CELLULAR NO", "HOME-TELEPHONE NO" };
        private static readonly string[] ContactName = new[] { "TELEPHONE", "TELEPHONE", "FAX", "TELEPHONE", "TELEPHONE" };
        /// <summary>
        /// Indexed by EmailAddressType.IValue (0 to 2), as Address below is by the address type's
        /// IValue (0 to 1).
        /// </summary>
        private static readonly string[] Email = new[] { "HOME-E-MAIL", "BUSINESS-E-MAIL", "HOME-E-MAIL" };
        private static readonly string[] Address = new[] { "HOME-RESIDENTIAL", "HOME-POSTAL" };

        /// <summary>
        /// Placeholders are {0} contactType, {1} numberBody and contactString (the same value), {2}
        /// party role type and {3} countryCode.
        /// </summary>
        private const string validateXml =
@"
  <Message>
	  <COMMAND>
		  <AddFepLobUniqueIdentifierRequest>
			  <FepLobUniqueIdentifier>
				  <gcsMessageScope>ADD CONTACT POINT</gcsMessageScope>
			  </FepLobUniqueIdentifier>
		  </AddFepLobUniqueIdentifierRequest>
	  </COMMAND>
    <COMMAND>
        <AddContactPointRequest businessReference=""Coded Rules"" validation=""Disconnected"">
            <ContactPoint>
                <contactType>{0}</contactType>
                <countryCode>{3}</countryCode>
                <numberBody>{1}</numberBody>
                <contactString>{1}</contactString>
			    <PartyRoleInContact>
                <type>{2}</type>
                <prefLang>EN</prefLang>
                </PartyRoleInContact>
            </ContactPoint>
        </AddContactPointRequest>
    </COMMAND>
  </Message>";

        /// <summary>
        /// {0} takes the already built addressLineN elements verbatim, {1} the escaped postal code
        /// and {2} the role type.
        /// </summary>
        private const string validateAddressXml =
@"
  <Message>
	  <COMMAND>
		  <AddFepLobUniqueIdentifierRequest>
			  <FepLobUniqueIdentifier>
				  <gcsMessageScope>ADD CONTACT POINT</gcsMessageScope>
			  </FepLobUniqueIdentifier>
		  </AddFepLobUniqueIdentifierRequest>
	  </COMMAND>
	  <COMMAND>
		  <AddContactPointRequest businessReference=""Coded Rules"" validation=""Disconnected"">
			  <ContactPoint>
				  <contactType>ADDRESS</contactType>
				  {0}
				  <postCde>{1}</postCde>
				  <PartyRoleInContact>
					  <type>{2}</type>
					  <prefLang>EN</prefLang>
				  </PartyRoleInContact>
        </ContactPoint>
		  </AddContactPointRequest>
	  </COMMAND>
  </Message>";

        private static bool CoreValidate(string xml, out string message, out XmlDocument dom, IWaitingService waiting)
        {
            // Changes the current directory for the whole process, so relative paths resolve
            // against the application folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            using (var busy = waiting.Start(2))
            {
                message = string.Empty;
                // The request is loaded before the try, so malformed XML throws to the caller
                // instead of returning false. If the validator throws, dom still holds the
                // request, and the caller re-reads its own contactString.
                dom = new XmlDocument();
                dom.LoadXml(xml);

                try
                {
                    var conlook = new ContactPointClass();

                    busy.Step();
                    bool error;
                    string validation;

                    conlook.ValidateContactPoint(xml, out error, out validation);

                    // The response replaces the request in dom, which is what Validate later reads
                    // contactString from.
                    dom.LoadXml(validation);
                    XmlNode err = dom.SelectSingleNode("//errorMessageText");
                    if (err != null)
                    {
                        message = err.InnerText;
                        // Drops everything up to the first colon plus one more character. "E1: BAD
                        // NUMBER" becomes "BAD NUMBER" and then "Bad Number". With no colon,
                        // IndexOf gives -1, so only the first character is removed.
                        message = message.Remove(0, message.IndexOf(':') + 2);
                        System.Globalization.TextInfo ti = Thread.CurrentThread.CurrentCulture.TextInfo;
                        message = ti.ToTitleCase(message.ToLowerInvariant());
                    }

                    busy.Step();
                    // The result comes only from the error flag. Message may be non-empty even
                    // when this returns true.
                    return !error;
                }
                catch (Exception e)
                {
                    // Any failure in the validator, response parsing or message trimming gives
                    // false, with the exception text as the message.
                    message = e.Message;
                    return false;
                }
            }
        }

        private static bool Validate(string xml, ref string data, out string message, IWaitingService waiting)
        {
            XmlDocument dom;
            bool valid = CoreValidate(xml, out message, out dom, waiting);

            // Format return data in case of overridden it.
            XmlNode node = dom.SelectSingleNode("//contactString");
            // When the response has no contactString, data keeps the caller's value.
            if (node != null)
            {
                data = node.InnerText;
            }

            return valid;
        }

        /// <summary>
        /// Validate email address
        /// </summary>
        /// <param name="type">email type identifier</param>
        /// <param name="data">email address to validate</param>
        /// <param name="message">return if email isn't valid</param>
        /// <param name="waiting">The waiting.</param>
        /// <returns>true if valid</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Reviewed. Suppression is OK here.")]
        public bool Validate(EmailAddressType type, ref string data, out string message, IWaitingService waiting)
        {
            // Email requests use the fixed contactType E-MAIL and an empty countryCode.
            return Validate(string.Format(validateXml, "E-MAIL", SecurityElement.Escape(data), Email[type.IValue], string.Empty), ref data, out message, waiting);
        }

        /// <summary>
        /// Validate contact number
        /// </summary>
        /// <param name="type">contact type</param>
        /// <param name="number">number without the dialing code</param>
        /// <param name="dialingCode">validated dialing code</param>
        /// <param name="message">return if number isn't valid</param>
        /// <param name="waiting">The waiting.</param>
        /// <returns>true if valid</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "Reviewed. Suppression is OK here.")]
        public bool Validate(ContactNumberType type, ref string number, ref string dialingCode, out string message, IWaitingService waiting)
        {
            // dialingCode fills countryCode only and is never assigned, so only number can be
            // rewritten from the response.
            return Validate(string.Format(validateXml, ContactName[type.IValue], SecurityElement.Escape(number), ContactType[type.IValue], SecurityElement.Escape(dialingCode)), ref number, out message, waiting);
        }

        public bool Validate(Address address, out string message, IWaitingService waiting)
        {
            StringBuilder addressXml = new StringBuilder();

            // Numbers only non-empty parts, so elements stay contiguous. With Line2 empty, Suburb
            // becomes addressLine2. Line1 and Line2 are tested, but their Prefixed forms are
            // written.
            int sequence = 1;

            if (!string.IsNullOrEmpty(address.Line1))
            {
                addressXml.AppendLine(
                    string.Format("<addressLine{0}>{1}</addressLine{0}>",
                    sequence++,
                    SecurityElement.Escape(address.Line1Prefixed)));
            }

            if (!string.IsNullOrEmpty(address.Line2))
            {
                addressXml.AppendLine(
                    string.Format("<addressLine{0}>{1}</addressLine{0}>",
                    sequence++,
                    SecurityElement.Escape(address.Line2Prefixed)));
            }

            if (!string.IsNullOrEmpty(address.Suburb))
            {
                addressXml.AppendLine(
                    string.Format("<addressLine{0}>{1}</addressLine{0}>",
                    sequence++,
                    SecurityElement.Escape(address.Suburb)));
            }

            if (!string.IsNullOrEmpty(address.City))
            {
                addressXml.AppendLine(
                    string.Format("<addressLine{0}>{1}</addressLine{0}>",
                    sequence++,
                    SecurityElement.Escape(address.City)));
            }

            XmlDocument dom;
            // The StringBuilder is formatted through its ToString.
            string xml = string.Format(validateAddressXml, addressXml, SecurityElement.Escape(address.PostalCode), Address[address.Type.IValue]);

            bool valid = CoreValidate(xml, out message, out dom, waiting);

            return valid;
        }
    }
}
