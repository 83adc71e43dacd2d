var production = production || {};
// Opens the component select modal (args: status, skipIds) and hands the chosen rows to done.
production.selectComponents = function (args, done) {
    var modal = new abp.ModalManager('/Production/Components/SelectModal');
    modal.onOpen(function () {
        production.selectModal(modal, done);
    });
    modal.open(args);
};
