/*
 * Lets the user pick a code file with the .omqc extension and passes it to the code helper. It
 * returns the helper's response, or None when the user cancels the dialog.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;

namespace EvvaRex.SalesGear.Process.Work
{
    public class UpdateCodesFromFileCommand : ICommand
    {
        private readonly ICodeHelper _helper;
        private readonly IMessagingService _messagingService;

        public UpdateCodesFromFileCommand(ICodeHelper helper, IMessagingService messagingService)
        {
            _helper = helper;
            _messagingService = messagingService;
        }
        
        public Response Execute()
        {
            var filename = string.Empty;
            if (!_messagingService.GetOpenFile(ref filename, "Front Office Code File|*.omqc", "omqc"))
                return Response.None;
            
            return _helper.Update(filename);
        }
    }
}
