/*
 * Pushes a set of rules to a driver through its exchange-buffer device. The base class exposes
 * UpdateRules and hands the device work to a derived method, so the real manager and its no-op
 * variant share one entry point. An update first sends a clear request on one device handle and
 * closes it. It then opens a second handle and sends each rule's serialized bytes in a separate
 * control call.
 */
using System;
using Microsoft.Win32.SafeHandles;
using SwsCommon.DataContracts;
using SwsCommon.Models;
using SwsCommon;
using SwsWcfServices.Converters;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.DriverLayerClients
{
    public abstract class DriverRulesManagerBase : IDriverRulesManager
    {
        public int UpdateRules(SwsRule[] swsNewRules)
        {
            return UpdateRulesDriverLayer(swsNewRules);
        }

        protected abstract int UpdateRulesDriverLayer(SwsRule[] swsNewRules);
    }
    public class DriverRulesManager : DriverRulesManagerBase
    {
        protected override int UpdateRulesDriverLayer(SwsRule[] swsNewRules)
        {


            //Clear rules
            ClearRules();
            // The using block disposes the handle after the last rule, and also when a call inside
            // it throws.
            using (SafeFileHandle device = SwsNative.OpenDriver("\\\\.\\SwsExchangeBuffer", NativeMethods.EFileAttributes.Normal,
                "UpdateRulesDriverLayer"))
            {
                // An empty array sends no rule calls, so only the clear takes effect; a null array
                // throws here, after the clear has already been sent.
                foreach(var rule in swsNewRules)
                {
                    // Each rule goes to the driver as its own byte array, with a zero-length
                    // output buffer.
                    var inBuf = rule.ToByteArray();
                    var outBuf = new byte[0];
                    SwsNative.DeviceIoControl(device, 2285632u, inBuf, ref outBuf,
                        "UpdateRulesDriverLayer");

                }
            }

            // The result is 0 whenever the loop completes, because the outcome of each control
            // call is not examined.
            return 0;
        }

        private void ClearRules()
        {
            using (SafeFileHandle device = SwsNative.OpenDriver("\\\\.\\SwsExchangeBuffer", NativeMethods.EFileAttributes.Normal,
                "ClearRules"))
            {
                // The clear request sends a six-byte buffer of zeros under its own control code.
                var inBuf = new byte[6];
                Array.Clear(inBuf, 0, 6);
                var outBuf = new byte[0];
                SwsNative.DeviceIoControl(device, 2285636u, inBuf, ref outBuf,
                    "ClearRules");
            }
        }
    }
}
