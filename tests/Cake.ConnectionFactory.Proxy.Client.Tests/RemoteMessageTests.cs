/*
 * Checks two parts of the proxy client. A CreateCommandParametersAndAddToCommandRequest must
 * survive a round trip through a SOAP 1.1 WCF message built by TypedMessageConverter.
 * RSACryptography must encrypt with only a public key at hand.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Cake.ConnectionFactory.Proxy.Client.Remote;
using Core.Security;
using Xunit;

namespace Cake.ConnectionFactory.Proxy.Client.Tests
{
    public class RemoteMessageTests
    {
        [Fact]
        public void Request_CrossesAsAMessageAndBack()
        {
            // The converter is bound to the request type and to this action, so FromMessage can
            // rebuild the same type.
            TypedMessageConverter converter = TypedMessageConverter.Create(typeof(CreateCommandParametersAndAddToCommandRequest), "urn:CreateCommandParametersAndAddToCommand");
            Message message = converter.ToMessage(new CreateCommandParametersAndAddToCommandRequest(new[] { new DbParameterStructure(), new DbParameterStructure() }, "cmd-1"), MessageVersion.Soap11);

            var request = (CreateCommandParametersAndAddToCommandRequest)converter.FromMessage(message);

            Assert.Equal("cmd-1", request.commandGuid);
            Assert.Equal(2, request.parameterStructures.Length);
        }

        [Fact]
        public void Encrypt_UsesThePublicKey_AndDecryptWithoutThePrivateKeyFails()
        {
            string encrypted = RSACryptography.Encrypt("secret");

            // RSA ciphertext is always the size of the key modulus. A length of 128 bytes means a
            // 1024-bit key, whatever the input length.
            Assert.Equal(128, Convert.FromBase64String(encrypted).Length);
            // With the second argument true, the failed decryption surfaces as
            // RSACryptographyException. Without it, Decrypt answers null.
            Assert.Throws<RSACryptographyException>(() => RSACryptography.Decrypt(encrypted, true));
            Assert.Null(RSACryptography.Decrypt(encrypted));
        }

        [Fact]
        public void Encrypt_OfTextLongerThanOneBlockFails()
        {
            // 200 characters are more than one 128-byte block can carry once padding is added, so
            // encryption throws.
            Assert.Throws<RSACryptographyException>(() => RSACryptography.Encrypt(new string('x', 200), true));
        }
    }
}
