/*
 * Builds a navigation tree of presentation nodes for one work item and keeps it in step with the
 * work item's collections. RefreshTree is the entry point: it calls HookWorkItem to store the root
 * node and work item and to subscribe to party and contract changes, then fills either an advice
 * branch or one branch per contract. The handlers read the stored _rootNode, _workItem and
 * _adviceNode, so RefreshTree or HookWorkItem must run before any collection event fires. Each
 * contract branch holds a details node as its first child, then party nodes; product nodes sit
 * under the party they cover or under the details node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class NavTreeBuilder
    {
        private readonly IApplicationController _applicationController;
        private IPresentationNode _rootNode;
        /// <summary>
        /// Screen node that holds the need nodes. Only RefreshTree sets it, and only when the work
        /// item has advice; NeedsCollectionChanged is subscribed only after it is set.
        /// </summary>
        private WorkItemPresentationNode _adviceNode;
        private WorkItem _workItem;


        public NavTreeBuilder(IApplicationController applicationController)
        {
            _applicationController = applicationController;
        }

        /// <summary>
        /// Returns the party's node under the given node and creates a Party-typed node only when
        /// none is found, so repeated calls for the same party add no duplicates.
        /// </summary>
        private IPresentationNode CheckPartyNode(PresentationNode node, PartyCore party)
        {
            var clientNode = node.FindNode(party, false);
            if (clientNode == null)
            {
                clientNode = new WorkItemPresentationNode(_applicationController, party) {Type = NodeType.Party};
                node.AddChild(clientNode);
            }

            return clientNode;
        }

        public void HookWorkItem(WorkItem workItem, IPresentationNode rootNode)
        {
            _rootNode = rootNode;
            _workItem = workItem;

            workItem.Parties.CollectionChanged += PartiesCollectionChanged;

            // Contract events are hooked only when AdviceCollection is empty, so with advice
            // present, added or removed contracts leave the tree unchanged.
            if (workItem.AdviceCollection.Count == 0)
            {
                workItem.Contracts.CollectionChanged += ContractsCollectionChanged;
            }
        }

        private void PartiesCollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            var partyAdded = e.ChangedItem as PartyCore;

            switch (e.ChangeType)
            {
                // Removing a party flattens its branch. For each contract node that holds a node
                // for that party, the party node's children move up to the contract node, and then
                // the party node is removed; contract nodes without that party are skipped.
                case EntityCollectionChangeType.Removed:

                    //foreach contract node
                    foreach (WorkItemPresentationNode contractNode in _rootNode.Children)
                    {
                        var partyNode = contractNode.FindNode(partyAdded, false);
                        if (partyNode == null)
                        {
                            continue;
                        }

                        foreach(IPresentationNode child in partyNode.Children)
                        {
                            contractNode.AddChild(child);
                        }

                        contractNode.RemoveChild(partyNode);
                    }

                    break;

                // A new party takes the work item's messaging service before any node is made for
                // it.
                case EntityCollectionChangeType.Added:
                    
                    //Add messaging service to newly added parties
                    partyAdded.Rules.MessagingService = _workItem.Rules.MessagingService;
                    
                    //foreach contract node
                    foreach (WorkItemPresentationNode contractNode in _rootNode.Children)
                    {
                        var contract = contractNode.Entity as Contract;

                        // Nodes with no contract entity accept every party. A contract accepts an
                        // Institution only when AllowInstitution is set and a Person only when
                        // AllowPerson is set. For example, a contract that allows persons only
                        // gets no node for an added Institution.
                        if (contract == null || (contract.Info.AllowInstitution && partyAdded is Institution) || (contract.Info.AllowPerson && partyAdded is Person))
                        {
                            //Check / create the party node
                            CheckPartyNode(contractNode, partyAdded);
                        }
                    }
                    break;
            }
        }

        private void ContractsCollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            var contract = e.ChangedItem as Contract;

            switch (e.ChangeType)
            {
                // A removed contract's whole branch is dropped from the root when found; a missing
                // node is ignored.
                case EntityCollectionChangeType.Removed:

                    //Remove a contract
                    var node = _rootNode.FindNode(contract, false);
                    if (node != null)
                    {
                        _rootNode.RemoveChild(node);
                    }

                    break;

                case EntityCollectionChangeType.Added:

                    //Add a contract
                    AddContractNode(contract);

                    break;
            }
        }

        private void NeedsCollectionChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            var need = e.ChangedItem as Need;

            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.Removed:

                    var node = _adviceNode.FindNode(need, false);
                    if (node != null)
                    {
                        _adviceNode.RemoveChild(node);
                    }

                    break;

                // An added need gets the work item's messaging service, and gets a Need node only
                // if _adviceNode has none for it yet.
                case EntityCollectionChangeType.Added:
                    
                    need.Rules.MessagingService = _workItem.Rules.MessagingService;
                    
                    var needNode = _adviceNode.FindNode(need, false);
                    if (needNode == null)
                    {
                        needNode = new WorkItemPresentationNode(_applicationController, need) {Type = NodeType.Need};
                        _adviceNode.AddChild(needNode);
                    }

                    break;

                case EntityCollectionChangeType.Cleared:

                    _adviceNode.Clear();

                    break;
            }
        }

        /// <summary>
        /// contractNode is bound by the lambda in AddContractNode, so each contract's product
        /// events reach only its own branch.
        /// </summary>
        private void ProductsCollectionChanged(IPresentationNode contractNode, object sender, EntityCollectionChangedEventArgs e)
        {
            var product = e.ChangedItem as Product;

            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.Removed:

                    // A product node may sit under a party node or the details node, so removal
                    // goes through the found node's Parent rather than contractNode; the node is
                    // expected to exist.
                    var node = contractNode.FindNode(product, true);
                    node.Parent.RemoveChild(node);

                    break;

                case EntityCollectionChangeType.Added:

                    AddProductNode(product, contractNode);

                    break;
            }
        }

        /// <summary>
        /// Creates the contract branch only once, but on every call adds any missing party nodes
        /// and places the contract's products.
        /// </summary>
        private void AddContractNode(Contract contract)
        {
            var contractNode = _rootNode.FindNode(contract, false);

            if (contractNode == null)
            {
                // The outer node shows the brand name and keeps Type None; the details node below
                // it carries Type Contract and the contract's own text.
                contractNode = new WorkItemPresentationNode(_applicationController, contract, contract.Info.Brand.Name);

                // The handler is attached only when the branch is created, so a repeated call does
                // not subscribe twice.
                contract.Products.CollectionChanged += (s, e) => ProductsCollectionChanged(contractNode, s, e);

                _rootNode.AddChild(contractNode);

                // Create screen node for this contract
                var contractDetailsNode =
                    new WorkItemPresentationNode(_applicationController, contract, contract.ToString())
                        {Type = NodeType.Contract};

                // The details node must be added first, because AddProductNode reads it as
                // Children[0].
                contractNode.AddChild(contractDetailsNode);
            }

            var info = contract.Info;

            Func<PartyCore, bool> isMatch = party => (info.AllowInstitution && party is Institution) ||
                                                     (info.AllowPerson && party is Person);

            var matched = _workItem.Parties.Where(isMatch);

            foreach (var party in matched)
            {
                CheckPartyNode(contractNode, party);
            }

            foreach (var product in contract.Products)
            {
                AddProductNode(product, contractNode);
            }
        }

        /// <summary>
        /// Places a product under its LifeCovered party's node within the contract branch and falls
        /// back to the details node. For example, a product that covers person P, under a contract
        /// with AllowPerson set, goes under P's node; if the contract allows only institutions, P
        /// has no node and the product goes under the details node.
        /// </summary>
        private void AddProductNode(Product product, IPresentationNode contractNode)
        {
            var contractDetails = contractNode.Children[0];
            var productNode = contractNode.FindNode(product, true);

            // Create a node for this product
            if (productNode == null)
            {
                productNode = new WorkItemPresentationNode(_applicationController, product) {Type = NodeType.Product};
            }

            var role = product.Roles.FirstOrDefault(r => r.Info.Type == RoleType.LifeCovered);

            IPresentationNode productOwnerNode = null;

            if (role != null)
            {
                productOwnerNode = contractNode.FindNode(role.Party, false);
            }
            
            if (productOwnerNode == null)
            {
                productOwnerNode = contractDetails;
            }

            productOwnerNode.AddChild(productNode);
        }

        /// <summary>
        /// Fills the tree for a work item. When contracts is non-null it chooses which contracts
        /// get branches; otherwise all of workItem.Contracts are used.
        /// </summary>
        public void RefreshTree(WorkItem workItem, IEnumerable<Contract> contracts, PresentationNode rootNode)
        {
            HookWorkItem(workItem, rootNode);

            //check if we need to add the advice node
            if (workItem.Advice != null)
            {
                // The advice branch is an outer node titled with the advice name, with the
                // AdviceItem screen node below it; party nodes are added beside that screen node,
                // not under it.
                var adviceNode = new WorkItemPresentationNode(_applicationController, workItem.Advice, workItem.Advice.Info.Name);
                rootNode.AddChild(adviceNode);

                _adviceNode = new WorkItemPresentationNode(_applicationController, workItem.Advice, workItem.Advice.Info.ScreenName) { Type = NodeType.AdviceItem };
                adviceNode.AddChild(_adviceNode);

                foreach (var need in workItem.Advice.Needs)
                {
                    var needNode = _adviceNode.FindNode(need, false);
                    if (needNode == null)
                    {
                        needNode = new WorkItemPresentationNode(_applicationController, need) { Type = NodeType.Need };
                        _adviceNode.AddChild(needNode);
                    }
                }

                // Subscribed only after _adviceNode is set and filled, so the handler has a node
                // to work on.
                workItem.Advice.Needs.CollectionChanged += NeedsCollectionChanged;

                foreach (var party in workItem.Parties)
                {
                    CheckPartyNode(adviceNode, party);
                }
            }
            else
            {
                contracts = contracts ?? workItem.Contracts;
                foreach (var contract in contracts)
                {
                    AddContractNode(contract);
                }
            }
        }
    }
}
