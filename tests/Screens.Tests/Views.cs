/*
 * Opens every view that the view configuration maps to a control, resolving each one from the
 * program's own container so that its real dependencies are built. A separate UnityContainer is
 * used only to list the registrations. Each view is then resolved, shown and pumped once. Any
 * exception is noted and the loop moves on, so one run reports every view that fails rather than
 * only the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Reference.Resolver;
using Start.Tests;
using Unity;
using Xunit;

namespace Screens.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Every window 026 ViewConfiguration registers, resolved from the program's real container
        /// and shown, its handles created.
        /// </summary>
        [Fact]
        public void EveryRegisteredViewOpens()
        {
            var failures = new List<string>();
            using (var program = new ProgramContainer(14398))
            {
                var registered = new UnityContainer();
                ViewConfiguration.Configure(registered);
                // Only registrations whose target type derives from Control count as views; every
                // other type the configuration registers is skipped.
                foreach (var registration in registered.Registrations.Where(r => typeof(Control).IsAssignableFrom(r.MappedToType)))
                {
                    try
                    {
                        using (var view = (Control)program.Container.Resolve(registration.RegisteredType))
                        {
                            // A Form is shown as it is, since a top-level form can't be placed
                            // inside another; any other control gets a bare host form.
                            var form = view as Form ?? new Form { Controls = { view } };
                            form.Show();
                            // Pumps the pending messages so that the load and handle-creation work
                            // queued by Show runs before the form is disposed.
                            Application.DoEvents();
                            form.Dispose();
                        }
                    }
                    catch (Exception e)
                    {
                        // The whole exception text, stack included, goes into the list; the assert
                        // below prints every failure, one per line.
                        failures.Add(registration.MappedToType.Name + ": " + e);
                    }
                }
            }
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
